/*
 * Hides the first offroad-count of obj1's children 3 to 5 and shows the rest, once at start:
 * offroad 2 hides children 3 and 4 and shows 5.
 */
using UnityEngine;

public class OffLLock : MonoBehaviour {

	public GameObject obj1;
	void Start () {
		print ("OFFroad    "+PlayerPrefs.GetInt("offroad"));
		for (int i = 0; i < 3; i++) {
			int j = i + 3;
			if (i < PlayerPrefs.GetInt("offroad")) {
				obj1.transform.GetChild (j).gameObject.SetActive (false);
			}
			else {
				obj1.transform.GetChild (j).gameObject.SetActive (true);
			}
		}
		
	}
	

	void Update () {
		
	}

}
