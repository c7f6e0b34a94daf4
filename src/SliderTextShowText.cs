/*
 * Turns a slider value into a gear or drive label on this object's Text, with type choosing the
 * label set.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class SliderTextShowText : MonoBehaviour {


	public Type type;
	Text txt;


	// Use this for initialization
	void Start () {
		txt = GetComponent<Text> ();
	}



	public void ShowValue (float value){

		// Floors the value, so 2.7 counts as 2; a value of 3 for GearType, or any value outside 1
		// to 3, leaves the text as it was.
		switch (Mathf.FloorToInt (value)) {
		case 1:
			switch (type) {
			case Type.GearType:
				txt.text = "AUTO";
				break;
			case Type.DrivingType:
				txt.text = "FWD";
				break;
			}
			break;
		case 2:
			switch (type) {
			case Type.GearType:
				txt.text = "MANUAL";
				break;
			case Type.DrivingType:
				txt.text = "RWD";
				break;
			}
			break;
		case 3:
			switch (type) {
			case Type.GearType:
				break;
			case Type.DrivingType:
				txt.text = "AWD";
				break;
			}
			break;
		}
	}

	public enum Type { GearType, DrivingType }
}
