/*
 * Shows a rewarded video on request and adds 50 to Cashh when it finishes, unless the device is
 * offline when the result arrives; then it shows only the Pnl message, which OkBtn hides.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
public class RewardBaseVideo : MonoBehaviour
{
	public GameObject Pnl;

	// Use this for initialization
	void Start () {

		Advertisement.Initialize ("");
	}

	// Update is called once per frame
	void Update () {

	}

	public void watch_video(int value)
	{

		// Video_Options is saved but this class's HandleShowResult never reads it, so any value
		// earns the same reward.
		PlayerPrefs.SetInt ("Video_Options", value); 
		if (Advertisement.IsReady("rewardedVideo")) 
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		// Reachability is checked when the result arrives, so a finished video earns nothing if
		// the connection is down at that moment.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Debug.Log ("Error. Check internet connection!");
			Pnl.SetActive (true);
		} else {
			print("internet chl rha h");
			switch (result) {
			case ShowResult.Finished:
				print("add shown");
				Debug.Log ("The ad was successfully shown.");
				PlayerPrefs.SetInt ("Cashh", PlayerPrefs.GetInt ("Cashh") + 50);  
				break;
			case ShowResult.Skipped:
				Debug.Log ("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError ("The ad failed to be shown.");
				break;
			}
		}
	}

	public void OkBtn(){

		Pnl.SetActive (false);

	}


}
