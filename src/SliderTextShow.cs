/*
 * Writes the value passed to ShowValue into this object's Text with the add suffix appended.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderTextShow : MonoBehaviour {
	Text txt;
	public string add;
	// Use this for initialization
	void Start () {
		txt = GetComponent<Text> ();
	}

	public void ShowValue (float value){
		txt.text = value.ToString () + add;
	}
}
