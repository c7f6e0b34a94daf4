/*
 * Records the order in which cars enter a trigger collider and shows the race result. Each tagged
 * car that enters writes its label into carName at slot count and then increments count; AI cars
 * also get the speed field on their controller set to zero. When the player enters, count gives
 * the player's place. At 1, the player gets 500 Cashh and the complete panel. At 2 or 3, the fail
 * panel opens and the first three carName slots are copied to namee. Every result branch reopens
 * the loading panel, sets loadtime to 6, sets adPending and changes timeScale, which Update then
 * uses to make one ad call. The same handling repeats for snowinn values 1 to 3, and any other
 * value ignores every entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnowFinalPoint : MonoBehaviour {
	/// <summary>
	/// Finish-order slots filled by OnTriggerEnter, indexed by arrival, so carName[0] holds the
	/// first car through the trigger.
	/// </summary>
	public Text[] carName;
	/// <summary>
	/// Number of entries recorded so far, which is also the next free carName index. Every entry by
	/// a tagged collider counts, with no check for a car already seen.
	/// </summary>
	int count;
	/// <summary>
	/// Next carName slot to copy into namee[3..5] on a loss; starts at 0.
	/// </summary>
	int readIndex;
	public GameObject Car10;
	public GameObject Car60;



	public GameObject CompletePnl;
	public GameObject levelFail;
	public GameObject PausePnl;


	public GameObject rccpanel;
	float tim;
	/// <summary>
	/// Result board texts: slots 0 to 2 are written on a win, slots 3 to 5 on a loss.
	/// </summary>
	public Text[] namee;
	bool adPending;
	bool adbool2;
	bool adbool3;
	/// <summary>
	/// Seconds left in the loading window. Update counts it down and hides LaodingPnl once it
	/// reaches zero or below.
	/// </summary>
	public float loadtime;
	public GameObject LaodingPnl;
	public GameObject ratus;
	/// <summary>
	/// Opens a six-second loading window with adPending set, so the first Update makes one ad call.
	/// count starts at zero for the finish order.
	/// </summary>
	void Start () {
		rccpanel.SetActive (true);
		Time.timeScale = 1;

		loadtime = 6;
		adPending = true;
		adbool2 = true;
		adbool3 = true;
		count = 0;


	}

	/// <summary>
	/// The ad call fires at most once per loading window, and adPending rearms it only after the
	/// window has ended.
	/// </summary>
	void Update () {
		
		tim -= Time.deltaTime;

		loadtime -= Time.unscaledDeltaTime;

		if (loadtime > 0 && adPending) {
			Ads_Plugin_By_Ixrotor.Plugins_Initilization.Level_Complete_Failed_Pause ("A", "H", "U");
			adPending = false;
		}

		// Runs every frame once the window is over: the panel is hidden again and adPending is
		// rearmed. loadtime keeps falling below zero until a result branch sets it back to 6.
		if (loadtime <= 0) {
			LaodingPnl.SetActive (false); 
			adPending = true;

		}
	}

	void OnTriggerEnter (Collider other){
		print ("Level  :" +PlayerPrefs.GetInt("snowinn"));
		print ("Count    "+count);
		

		// Trace for one race: the AI car enters first, so carName[0] gets its label and count
		// becomes 1. The player enters next, so carName[1] becomes "You", count becomes 2, and the
		// count == 2 branch runs.
		if (

			PlayerPrefs.GetInt ("snowinn") == 1) {
			if (other.gameObject.tag == "AICar") {
				carName [count].text = "Morkel";
				count++;
				// Uses the Car10 reference rather than the colliding object, so this zeroes that
				// car's controller speed whichever collider carried the tag.
				Car10.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
			}
			if (other.gameObject.tag == "AICar2") {
				carName [count].text = "Goldi";
				count++;
				Car60.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
			}
			if (other.gameObject.tag == "Player") {
				carName [count].text = "You";
				count++;
				print ("hjjhjkhkhfkjhaf");
				// count is 1 only when the player is the first entry, so carName[0] holds "You" in
				// this branch.
				if (count == 1) {

					PlayerPrefs.SetInt ("Cashh", PlayerPrefs.GetInt ("Cashh") + 500);
					CompletePnl.SetActive (true);

					rccpanel.SetActive (false);
					Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize ();
					PausePnl.SetActive (false);
					ratus.SetActive (true);



					namee [0].text = carName [0].text;
					namee [1].text = "Morkel";
					namee [2].text = "Goldi";

					LaodingPnl.SetActive (true);
					loadtime = 6;
					adPending = true;
					

					// Pausing stops the race; Update counts loadtime down in unscaled time, so the
					// loading panel still hides after six seconds.
					Time.timeScale = 0;


				}
				// Reached when exactly one car entered before the player. Only carName[0] and [1]
				// have been written by then, so namee[5] shows whatever text carName[2] already
				// holds.
				if (count == 2) {
					levelFail.SetActive (true);
					Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize ();
					PausePnl.SetActive (false);
					rccpanel.SetActive (false);
					PlayerPrefs.SetInt ("failmain", 1);
					// readIndex is never reset, so a second pass of this loop in the same scene would
					// index past the end of carName.
					for (int i = 3; i < 6; i++) {

						namee [i].text = carName [readIndex].text;
						readIndex++;
					}
					LaodingPnl.SetActive (true);
					loadtime = 6;
					adPending = true;

					Time.timeScale = 0;
				}
				if (count == 3) {
					levelFail.SetActive (true);
					rccpanel.SetActive (false);
					Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize ();
					PausePnl.SetActive (false);
					PlayerPrefs.SetInt ("failmain", 1);
					for (int i = 3; i < 6; i++) {

						namee [i].text = carName [readIndex].text;
						readIndex++;

					}
					LaodingPnl.SetActive (true);
					loadtime = 6;
					adPending = true;

					// This level's third-place branch sets timeScale to 0.01 rather than 0, so the
					// scene keeps running at one hundredth speed. The other two levels use 0 here.
					Time.timeScale = 0.01f;
				}



			}
		}
		// Levels 2 and 3 repeat the level-1 handling step for step, except for that third-place
		// time scale.
		if (
			PlayerPrefs.GetInt ("snowinn") == 2) {
			if (other.gameObject.tag == "AICar") {
				carName [count].text = "Morkel";
				count++;
				Car10.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
			}
			if (other.gameObject.tag == "AICar2") {
				carName [count].text = "Goldi";
				count++;
				Car60.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
			}

			if (other.gameObject.tag == "Player") {
				carName [count].text = "You";
				count++;
				print ("hjjhjkhkhfkjhaf");
				if (count == 1) {
					

					PlayerPrefs.SetInt ("Cashh", PlayerPrefs.GetInt ("Cashh") + 500);
					CompletePnl.SetActive (true);

					rccpanel.SetActive (false);
					Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize ();
					PausePnl.SetActive (false);
					ratus.SetActive (true);



					namee [0].text = carName [0].text;
					namee [1].text = "Morkel";
					namee [2].text = "Goldi";

					LaodingPnl.SetActive (true);
					loadtime = 6;
					adPending = true;
					Time.timeScale = 0;
				}
				if (count == 2) {
					levelFail.SetActive (true);
					rccpanel.SetActive (false);
					Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize ();
					PausePnl.SetActive (false);
					PlayerPrefs.SetInt ("failmain", 1);
					for (int i = 3; i < 6; i++) {

						namee [i].text = carName [readIndex].text;
						readIndex++;
					}
					LaodingPnl.SetActive (true);
					loadtime = 6;
					adPending = true;

					Time.timeScale = 0;
				}
				if (count == 3) {
					levelFail.SetActive (true);
					rccpanel.SetActive (false);
					Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize ();
					PausePnl.SetActive (false);
					PlayerPrefs.SetInt ("failmain", 1);
					for (int i = 3; i < 6; i++) {

						namee [i].text = carName [readIndex].text;
						readIndex++;

					}
					LaodingPnl.SetActive (true);
					loadtime = 6;
					adPending = true;

					Time.timeScale = 0;
				}

			}
		}

		if (
			PlayerPrefs.GetInt ("snowinn") == 3) {
			if (other.gameObject.tag == "AICar") {
				carName [count].text = "Morkel";
				count++;
				Car10.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
			}
			if (other.gameObject.tag == "AICar2") {
				carName [count].text = "Goldi";
				count++;
				Car60.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
			}

			if (other.gameObject.tag == "Player") {
				carName [count].text = "You";
				count++;
				print ("hjjhjkhkhfkjhaf");
				if (count == 1) {
					PlayerPrefs.SetInt ("Cashh", PlayerPrefs.GetInt ("Cashh") + 500);
					CompletePnl.SetActive (true);

					rccpanel.SetActive (false);
					Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize ();
					PausePnl.SetActive (false);
					ratus.SetActive (true);



					namee [0].text = carName [0].text;
					namee [1].text = "Morkel";
					namee [2].text = "Goldi";



					LaodingPnl.SetActive (true);
					loadtime = 6;
					adPending = true;

					Time.timeScale = 0;
				}
				if (count == 2) {
					levelFail.SetActive (true);
					rccpanel.SetActive (false);
					Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize ();
					PausePnl.SetActive (false);
					PlayerPrefs.SetInt ("failmain", 1);
					for (int i = 3; i < 6; i++) {

						namee [i].text = carName [readIndex].text;
						readIndex++;

					}
					LaodingPnl.SetActive (true);
					loadtime = 6;
					adPending = true;

					Time.timeScale = 0;
				}
				if (count == 3) {
					levelFail.SetActive (true);
					rccpanel.SetActive (false);
					Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize ();
					PausePnl.SetActive (false);
					PlayerPrefs.SetInt ("failmain", 1);
					for (int i = 3; i < 6; i++) {

						namee [i].text = carName [readIndex].text;
						readIndex++;

					}
					LaodingPnl.SetActive (true);
					loadtime = 6;
					adPending = true;

					Time.timeScale = 0;
				}

			}
		}
	}
}
