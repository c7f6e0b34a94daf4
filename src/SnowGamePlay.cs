/*
 * Sets up and runs one snow race level, chosen by the saved snowinn value, and handles the in-race
 * buttons. Start clamps snowinn to at most 3 and picks the timer, level object and spawn points
 * for levels 1 to 3. It then spawns the unlocked player prefabs and one AI car, and tints the
 * player cars' shared material. Update counts the timer down, shows the time-over panel when its
 * whole seconds reach 0, and refreshes the cash labels from PlayerPrefs. It also runs the same
 * one-ad-per-loading-window logic as the finish trigger. The button handlers change timeScale,
 * panels, PlayerPrefs keys or steering flags, or load scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class SnowGamePlay : MonoBehaviour {
	public Text time;
	int  intTimer;
	/// <summary>
	/// Seconds left in the race. Start sets it to 40, 80 or 140 for levels 1 to 3; for any other
	/// snowinn it keeps this value.
	/// </summary>
	public float timer = 15;
	public Text cash;
	public GameObject LevelFail;
	public GameObject PausePnl;
	public GameObject TimeOver;
	public GameObject rccpanel;
	public GameObject GamePlayPnl;
	public Transform[] transformm;
	public GameObject[] Player;
	public GameObject[] AICar;
	public GameObject[] Levels;
	public GameObject DLightl;
	bool adPending;
	bool adbool2;
	bool adbool3;
	public GameObject ratus;
	public float loadtime;
	public GameObject LaodingPnl;
	/// <summary>
	/// While true, Update forces timeScale back to 1 every frame; the time-over branch clears it.
	/// </summary>
	bool chk;
	public Text pausecash;
	public Text completecash;
	public Text failecash;
	public Text timeovrcash;
	public AudioSource AudSrc;
	void Start () {
		rccpanel.SetActive (true);
		Time.timeScale = 1;


	
		// Nextbtn can raise snowinn past 3. For example 3 becomes 4, and this clamp makes the next
		// load play level 3 again.
		if (PlayerPrefs.GetInt ("snowinn") > 3) {
			PlayerPrefs.SetInt ("snowinn", 3);
		}
		// Cleared on every level start; the finish trigger sets it to 1 on a loss.
		PlayerPrefs.SetInt ("failmain", 0);
		loadtime = 6;
		adPending = true;
		adbool2 = true;
		adbool3 = true;

		if (PlayerPrefs.GetInt ("daynightemode") == 0) {
			DLightl.SetActive (true);
		} else {
			DLightl.SetActive (false);
		}

		print("Car color is" +PlayerPrefs.GetInt("bodycolor"));
	


		if (PlayerPrefs.GetInt ("snowinn") == 1) {
			timer = 40;
			Levels [0].SetActive (true);
			Levels [1].SetActive (false);
			Levels [2].SetActive (false);
			// Every carN flag equal to 1 spawns its prefab, and all of them use the same spawn
			// point.
			if (PlayerPrefs.GetInt ("car1") == 1) {
				Instantiate (Player[0], transformm[0].position, transformm[0].rotation);

			}
			if (PlayerPrefs.GetInt ("car2") == 1) {
				Instantiate (Player[1], transformm[0].position, transformm[0].rotation);
			}
			if (PlayerPrefs.GetInt ("car3") == 1) {
				Instantiate (Player[2], transformm[0].position, transformm[0].rotation);
			}
			if (PlayerPrefs.GetInt ("car4") == 1) {
				Instantiate (Player[3], transformm[0].position, transformm[0].rotation);
			}

			Instantiate (AICar[0], transformm[1].position, transformm[1].rotation);

		}

		if (PlayerPrefs.GetInt ("snowinn") == 2) {
			timer = 80;
			Levels [0].SetActive (false);
			Levels [1].SetActive (true);
			Levels [2].SetActive (false);
			if (PlayerPrefs.GetInt ("car1") == 1) {
				Instantiate (Player[0], transformm[2].position, transformm[2].rotation);
			}
			if (PlayerPrefs.GetInt ("car2") == 1) {
				Instantiate (Player[1], transformm[2].position, transformm[2].rotation);
			}
			if (PlayerPrefs.GetInt ("car3") == 1) {
				Instantiate (Player[2], transformm[2].position, transformm[2].rotation);
			}
			if (PlayerPrefs.GetInt ("car4") == 1) {
				Instantiate (Player[3], transformm[2].position, transformm[2].rotation);
			}
			Instantiate (AICar[0], transformm[3].position, transformm[2].rotation);

		}

		if (PlayerPrefs.GetInt ("snowinn") == 3) {
			timer = 140;
			Levels [0].SetActive (false);
			Levels [1].SetActive (false);
			Levels [2].SetActive (true);
			if (PlayerPrefs.GetInt ("car1") == 1) {
				Instantiate (Player[0], transformm[4].position, transformm[4].rotation);
			}
			if (PlayerPrefs.GetInt ("car2") == 1) {
				Instantiate (Player[1], transformm[4].position, transformm[4].rotation);
			}
			if (PlayerPrefs.GetInt ("car3") == 1) {
				Instantiate (Player[2], transformm[4].position, transformm[4].rotation);
			}
			if (PlayerPrefs.GetInt ("car4") == 1) {
				Instantiate (Player[3], transformm[4].position, transformm[4].rotation);
			}
			Instantiate (AICar[0], transformm[5].position, transformm[5].rotation);
		}

		// Tints the prefabs' sharedMaterial. This runs after Instantiate, but the spawned cars use
		// the same material asset, so they take the colour too. Any bodycolor outside 1 to 5
		// leaves the material unchanged.
		if (PlayerPrefs.GetInt ("bodycolor") == 1) {
			Player [0].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.red;
			Player [1].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.red;
			Player [2].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.red;
			Player [3].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.red;
		}
		if (PlayerPrefs.GetInt ("bodycolor") == 2) {
			Player [0].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.green;
			Player [1].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.green;
			Player [2].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.green;
			Player [3].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.green;
		}
		if (PlayerPrefs.GetInt ("bodycolor") == 3) {
			Player [0].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.blue;
			Player [1].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.blue;
			Player [2].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.blue;
			Player [3].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.blue;
		}
		if (PlayerPrefs.GetInt ("bodycolor") == 4) {
			Player [0].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.grey;
			Player [1].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.grey;
			Player [2].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.grey;
			Player [3].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.grey;
		}
		if (PlayerPrefs.GetInt ("bodycolor") == 5) {
			Player [0].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.yellow;
			Player [1].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.yellow;
			Player [2].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.yellow;
			Player [3].transform.GetChild (0).transform.GetChild (0).transform.GetChild (0).transform.GetComponent<MeshRenderer> ().sharedMaterial.color = Color.yellow;
		}



	}

	// Update is called once per frame
	void Update () {

		// loadtime runs on scaled time, so it does not fall while timeScale is 0, for example
		// after PauseBtn.
		loadtime -= Time.deltaTime;

		timer -= Time.deltaTime;
		// The cast truncates toward zero: a timer of 39.6 shows 39, and any timer between -1 and 1
		// gives 0.
		intTimer = (int)timer;
		time.text = intTimer.ToString ();


		// The cash labels are re-read every frame, so amounts written by the finish trigger or the
		// ad callback appear on the next frame.
		pausecash.text = PlayerPrefs.GetInt ("Cashh").ToString ();
		completecash.text = PlayerPrefs.GetInt ("Cashh").ToString ();
		failecash.text = PlayerPrefs.GetInt ("Cashh").ToString ();
		timeovrcash.text = PlayerPrefs.GetInt ("Cashh").ToString ();
		cash.text = PlayerPrefs.GetInt ("Cashh").ToString ();

		// First true when timer drops below 1. After timeScale is set to 1e-13, timer barely
		// moves, so intTimer stays 0 and this branch reruns every frame.
		if (intTimer == 0) {
			TimeOver.SetActive (true);
			rccpanel.SetActive (false);
			Time.timeScale = 0.0000000000001f;

			GamePlayPnl.SetActive (false);
			chk = false;
		}

		if (chk){
			Time.timeScale = 1;
		}

		if (loadtime > 0 && adPending) {
			Ads_Plugin_By_Ixrotor.Plugins_Initilization.Level_Complete_Failed_Pause ("A", "H", "U");
			adPending = false;
		}

		if (loadtime <= 0) {
			LaodingPnl.SetActive (false); 
			adPending = true;

		}



	}


	/// <summary>
	/// Advances the saved level by one and returns to the main menu; Start's clamp keeps the level
	/// at 3 or below.
	/// </summary>
	public void Nextbtn(){
		
			PlayerPrefs.SetInt ("sbool", 1);
			PlayerPrefs.SetInt ("snowinn", PlayerPrefs.GetInt ("snowinn") + 1);
		Ads_Plugin_By_Ixrotor.Plugins_Initilization.Remove_AdmobBanner_RightBottom_MediumSize ();


			SceneManager.LoadScene ("MainMenu");

	}
	/// <summary>
	/// timeScale is global and is not reset by loading a scene, so it is set back to 1 before the
	/// reload.
	/// </summary>
	public void RestartBtn(){
		chk = true;
		Time.timeScale = 1;
		Ads_Plugin_By_Ixrotor.Plugins_Initilization.Remove_AdmobBanner_RightBottom_MediumSize ();
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);

	
	}
	public void MainMenuBtn(){
		Time.timeScale = 1;
		Ads_Plugin_By_Ixrotor.Plugins_Initilization.Remove_AdmobBanner_RightBottom_MediumSize ();


		SceneManager.LoadScene ("MainMenu");

	}

	public void ResumeBtn(){
		Time.timeScale = 1;
		Ads_Plugin_By_Ixrotor.Plugins_Initilization.Remove_AdmobBanner_RightBottom_MediumSize ();

		PausePnl.SetActive (false);
		rccpanel.SetActive (true);

		GamePlayPnl.SetActive (true);

	}
	/// <summary>
	/// Reopens the loading window, so the next Update makes one ad call. Because loadtime only
	/// falls in scaled time, the window stays open until play resumes.
	/// </summary>
	public void PauseBtn(){
		Time.timeScale = 0;
		PausePnl.SetActive (true);
		rccpanel.SetActive (false);
		Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize ();

		GamePlayPnl.SetActive (false);
		loadtime = 6;
		adPending = true;

	}

	public void onrateus(){
		ratus.SetActive (false);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenmerio.extremeferrari.racing.apps");
	}

	public void LaterBtn(){
		ratus.SetActive (false);

	}
	public void lambo_1_link(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.zenmerio.mountainlambo.race.apps");
	}

	/// <summary>
	/// Steering, Controls and Tilt each choose an input mode by setting the same two flags;
	/// Controls clears both.
	/// </summary>
	public void Steering(){
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
		RCC_Settings.Instance.useAccelerometerForSteering = false;
	}
	public void Controls(){
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		RCC_Settings.Instance.useAccelerometerForSteering = false;
	}
	public void Tilt(){
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		RCC_Settings.Instance.useAccelerometerForSteering = true;
	}
	/// <summary>
	/// Muzic stores 0 for sound on and 1 for sound off.
	/// </summary>
	public void SoundOnBtn(){
		PlayerPrefs.SetInt("Muzic",0);
		AudSrc.enabled = true;

	}
	public void SoundOffBtn(){
		PlayerPrefs.SetInt("Muzic",1);
		AudSrc.enabled =false;
	}
	/// <summary>
	/// The choice is saved before the ad starts so HandleShowResult can read it in the callback. If
	/// no rewarded ad is ready, nothing is shown and no reward follows.
	/// </summary>
	public void watch_video(int value){

		PlayerPrefs.SetInt ("Video_Options", value);

		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		}

	}


	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			// Only a fully watched ad with option 1 awards 50 to Cashh.
			if (PlayerPrefs.GetInt ("Video_Options") == 1) {

				PlayerPrefs.SetInt ("Cashh", PlayerPrefs.GetInt ("Cashh") + 50);
		
			} else {
		
			}
		
			break;
		// Skipped and failed ads only log and change no saved value.
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}

	}


}
