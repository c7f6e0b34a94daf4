/*
 * Each LateUpdate eases this object's yaw and height toward the target's, then places it distance
 * behind the target along that eased heading and turns it to face the target.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		[SerializeField]  private Transform target;
		[SerializeField]  private float rotationDamping;
		[SerializeField]  private float heightDamping;
		[SerializeField]  private float distance = 10.0f;
		[SerializeField]  private float height = 5.0f;

		private void Start()
		{
		}


		private void LateUpdate()
		{
			if (!target)
			{
				return;
			}

			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;

			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;

			// The lerp fraction is damping times frame time: damping 2 at 60 fps closes about 3%
			// of the gap per frame, and zero damping never moves.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);

			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);

			Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);


			transform.position = target.position;
			transform.position -= currentRotation*Vector3.forward*distance;

			transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

			transform.LookAt(target);
		}
	}
}
