/*
 * Runs one offroad level. Start caps the saved level at 3, spawns the flagged player cars and two
 * AI cars, sets the countdown and tints the car prefabs. Update counts the timer down, copies the
 * saved cash into five labels, and sets Time.timeScale from the static chk flag on every frame, so
 * pause and time-over only need to clear chk and the next frame freezes play. The button handlers
 * restore or clear chk, toggle panels and banner ads, and leave the scene. loadtime and adPending
 * allow one plugin ad call in the first six seconds after start or pause.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Ads_Plugin_By_Ixrotor;
using UnityEngine.Advertisements;				

public class OffroadGamePlay : MonoBehaviour {
	RCC_MobileButtons mb;
	public Text time;
	int intTimer;
	public float timer = 15f;
	public Text cash;
	public GameObject LevelFail,PausePnl,TimeOver,GamePlayPnl;

	public GameObject[] RccPanel;
	public Transform[] transformm;

	public GameObject[] Player;
	public GameObject[] AICar;

	public GameObject DLightl;


	public AudioSource AudSrc;
	bool adPending,adbool2,adbool3;
	/// <summary>
	/// Seconds of scaled time left before the loading panel hides; Start and PauseBtn reset it to
	/// 6.
	/// </summary>
	public float loadtime;
	public GameObject LaodingPnl;

	/// <summary>
	/// Static, so it keeps its value across scene loads; Start and all three scene-changing buttons
	/// set it back to true.
	/// </summary>
	public static bool chk; 
	public GameObject ratus;


	public Text  pausecash;
		public Text  completecash;
		public Text  failecash;
		public Text  timeovrcash;






	// Use this for initialization
	void Start () {
	
	
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

// Values above 3 are capped, so the increment Nextbtn makes after level 3 falls back to level 3
// here.
if(PlayerPrefs.GetInt("offroad")>3){

	PlayerPrefs.SetInt("offroad",3);
}
PlayerPrefs.SetInt("failmain",0);

		
 print("Level no  :" + PlayerPrefs.GetInt("offroad"));
		chk=true;
Time.timeScale=(1);
RccPanel [0].SetActive (true);
RccPanel [1].SetActive (true);
RccPanel [2].SetActive (true);
RccPanel [3].SetActive (true);
RccPanel [4].SetActive (true);


 loadtime=6;
		 adPending = true;
		adbool2 = true;
		adbool3 = true;


		Time.timeScale = 1;

        print("Car color is" + PlayerPrefs.GetInt("bodycolor"));


// Mode 0 turns DLightl on; any other saved value turns it off.
if (PlayerPrefs.GetInt ("daynightemode") == 0) {
			DLightl.SetActive (true);


		} else {
			DLightl.SetActive (false);
		}

// Cars spawn only for levels 1 to 3; a saved value of 0 or below spawns nothing and keeps the
// inspector value of timer.
if (PlayerPrefs.GetInt ("offroad") == 2 || PlayerPrefs.GetInt ("offroad") == 1 || PlayerPrefs.GetInt ("offroad") == 3) {


// Each car flag equal to 1 spawns its prefab at the same point, transformm[0], so several set
// flags give several cars there.
if (PlayerPrefs.GetInt ("car1") == 1) {

Instantiate (Player [0], transformm[0].position, transformm[0].rotation);
			}

if (PlayerPrefs.GetInt ("car2") == 1) {

Instantiate (Player [1], transformm[0].position, transformm[0].rotation);
			}

if (PlayerPrefs.GetInt ("car3") == 1) {

Instantiate (Player [2], transformm[0].position, transformm[0].rotation);
			}
	
if (PlayerPrefs.GetInt ("car4") == 1) {

Instantiate (Player [3], transformm[0].position, transformm[0].rotation);
			}

// The two AI cars use spawn points 2 and 1, in that crossed order.
Instantiate (AICar[0],transformm[2].position,transformm[2].rotation);
Instantiate (AICar[1],transformm[1].position,transformm[1].rotation);
		}

		// Time limits per level: 1 gets 100 s, 2 gets 180 s, 3 gets 230 s, overwriting the
		// inspector value.
		if (PlayerPrefs.GetInt ("offroad") == 1) {
			timer = 100;


		}
			if (PlayerPrefs.GetInt ("offroad") == 2) {

			timer = 180;

		}

			if (PlayerPrefs.GetInt ("offroad") == 3) {

			timer = 230;

		}

		// Colors go to sharedMaterial, so the cars already spawned above and any other object
		// sharing that material change too; a bodycolor outside 1 to 5 leaves the color as it was.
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




		// These labels and cash re-read Cashh every frame, so a reward added by HandleShowResult
		// shows without any extra update call.
		pausecash.text = PlayerPrefs.GetInt ("Cashh").ToString ();
		completecash.text = PlayerPrefs.GetInt ("Cashh").ToString ();
		failecash.text = PlayerPrefs.GetInt ("Cashh").ToString ();
		timeovrcash.text = PlayerPrefs.GetInt ("Cashh").ToString ();
	
loadtime -= Time.deltaTime;

				// timer runs on scaled time, so it stops moving once timeScale is 0.
				timer -= Time.deltaTime;
				// The cast truncates toward zero, so once timer drops below 1 (for example 0.9)
				// intTimer is 0 and the time-over branch fires.
				intTimer = (int)timer;
	

				time.text = intTimer.ToString ();
		cash.text = PlayerPrefs.GetInt ("Cashh").ToString ();

		//ON TIME OVER
		if (intTimer == 0) {
			
			// The tiny timeScale is overwritten with 0 later in this same frame because chk is
			// cleared; with deltaTime then 0, timer stays below 1 and this branch repeats on every
			// later frame.
			TimeOver.SetActive (true);
			Time.timeScale = 1e-12f;
			GamePlayPnl.SetActive (false);
RccPanel [0].SetActive (false);
RccPanel [1].SetActive (false);
RccPanel [2].SetActive (false);
RccPanel [3].SetActive (false);
RccPanel [4].SetActive (false);
		chk = false;

		}

// timeScale is rewritten on every frame from chk, so any other change to it while this object runs
// lasts only until the next Update.
if (chk) {

			Time.timeScale = 1;
		}

		if (!chk) {

			Time.timeScale = 0;

		}

		 // Makes the plugin call once per start or pause: adPending goes false here and turns true
		 // again only after loadtime runs out.
		 if (loadtime >0 && adPending==true){
            Plugins_Initilization.Level_Complete_Failed_Pause("A", "H", "U");
            adPending = false;
     
        }
    
		  // Once loadtime reaches 0 this runs on every frame, hiding the loading panel and setting
		  // adPending again, which the branch above ignores until loadtime is reset to 6.
		  if (loadtime <=0){
           
            LaodingPnl.SetActive(false);
			adPending = true;
  }



	}

	/// <summary>
	/// Raises the saved level by one and sets ftbool before loading the main menu; chk is set first
	/// so the static flag does not carry a paused state into the next scene.
	/// </summary>
	public void Nextbtn()
	{
		chk = true;
		PlayerPrefs.SetInt ("ftbool", 1);
PlayerPrefs.SetInt ("offroad", PlayerPrefs.GetInt ("offroad") + 1);


		
     
        Plugins_Initilization.Remove_AdmobBanner_RightBottom_MediumSize();
		SceneManager.LoadScene ("MainMenu");

	}


	/// <summary>
	/// Reloads the current scene by name, restoring timeScale first because a pause or time-over
	/// left it at 0.
	/// </summary>
	public void RestartBtn()
	{
		chk = true;
		Time.timeScale = 1;

        Plugins_Initilization.Remove_AdmobBanner_RightBottom_MediumSize();
        SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	/// <summary>
	/// Same reset of chk and timeScale as RestartBtn, then loads the main menu.
	/// </summary>
	public void MainMenuBtn()
	{
		chk = true;
		Time.timeScale = 1;

        Plugins_Initilization.Remove_AdmobBanner_RightBottom_MediumSize();
        SceneManager.LoadScene ("MainMenu");

	}

	/// <summary>
	/// Undoes PauseBtn; setting chk is what stops Update from forcing timeScale back to 0.
	/// </summary>
	public void ResumeBtn()
	{
		chk = true;
Time.timeScale=(1);
PausePnl.SetActive(false);
GamePlayPnl.SetActive (true);
RccPanel [0].SetActive (true);
RccPanel [1].SetActive (true);
RccPanel [2].SetActive (true);
RccPanel [3].SetActive (true);
RccPanel [4].SetActive (true);
		Plugins_Initilization.Remove_AdmobBanner_RightBottom_MediumSize ();
	}

	/// <summary>
	/// The tiny timeScale lasts only until the next Update, which sets 0 because chk is false.
	/// Resetting loadtime to 6 with adPending true lets Update make one plugin call, and loadtime
	/// then stays at 6 while paused because deltaTime is 0.
	/// </summary>
	public void PauseBtn()
	{

RccPanel [0].SetActive (false);
RccPanel [1].SetActive (false);
RccPanel [2].SetActive (false);
RccPanel [3].SetActive (false);
RccPanel [4].SetActive (false);

		chk = false;
		Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize ();
Time.timeScale = (1e-12f);
		PausePnl.SetActive(true);
GamePlayPnl.SetActive (false);
LaodingPnl.SetActive (false);

loadtime = 6;
		 adPending = true;

	}

	/// <summary>
	/// Hides the rate prompt and opens a store page link.
	/// </summary>
	public void onrateus(){
		ratus.SetActive (false);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplegames.extremeferrari.racing.apps");
	}

	public void LaterBtn(){

		ratus.SetActive (false);
	}

	/// <summary>
	/// Opens a fixed store page link.
	/// </summary>
	public void Lambo_2_Link(){

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.extreme.lambo.apps");
	}

	// controls


	public void Steering()
	{
		
		// The three control modes map to two RCC_Settings flags: steering wheel only, neither
		// flag, or accelerometer only.
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
		RCC_Settings.Instance.useAccelerometerForSteering = false;
	}

	public void Controls()
	{
		
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		RCC_Settings.Instance.useAccelerometerForSteering = false;
	}

	public void Tilt()
	{
		
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		RCC_Settings.Instance.useAccelerometerForSteering = true;
	}

	/// <summary>
	/// Muzic stores 0 for sound on and 1 for off; only this scene's AudSrc is toggled here.
	/// </summary>
	public void SoundOnBtn()
	{
		PlayerPrefs.SetInt ("Muzic", 0);
		AudSrc.enabled  = true;

	}


	public void SoundOffBtn()
	{

		PlayerPrefs.SetInt ("Muzic", 1);
		AudSrc.enabled  = false;
	}


	/// <summary>
	/// The option is saved even when no rewarded video is ready; then Show is not called and
	/// HandleShowResult never runs.
	/// </summary>
	public void watch_video(int value)
	{ 
		PlayerPrefs.SetInt ("Video_Options", value); 
		if (Advertisement.IsReady("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}

	}

	/// <summary>
	/// Only a finished video with option 1 adds 50 to Cashh; skipped, failed or other option values
	/// only log.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			if (PlayerPrefs.GetInt ("Video_Options") == 1) 
			{
				PlayerPrefs.SetInt ("Cashh", PlayerPrefs.GetInt ("Cashh") + 50);  
			} 	

			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

}
