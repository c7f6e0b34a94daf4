using UnityEngine;

/// <summary>
/// Shows the lock overlays on the level-select buttons according to the highest level reached.
/// </summary>
public class SnowLLock : MonoBehaviour {
	public GameObject obj1 ;

	// Use this for initialization
	void Start () {
		print ("snowinn    " + PlayerPrefs.GetInt ("snowinn"));

		// Children 3 to 5 are lock icons for levels 1 to 3. Level i+1 is unlocked when snowinn is
		// greater than i.
		for (int i = 0; i < 3; i++) {
			int a = i + 3;
			if (i < PlayerPrefs.GetInt ("snowinn")) {
				obj1.transform.GetChild(a).gameObject.SetActive(false);
			} else {
				obj1.transform.GetChild(a).gameObject.SetActive(true);
			}
		}
	}

	// Update is called once per frame
	void Update () {

	}



  
}
