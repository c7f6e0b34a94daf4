/*
 * Drives a racing game's main menu scene: it turns panels on and off, pages through five garage
 * cars, sets car colour and steering mode, and loads the level scenes. All of its state that
 * outlives the scene goes through PlayerPrefs, including cash under "Cashh", the chosen car flags,
 * level numbers, music and day or night mode, and the one-shot flags that other scenes set to pick
 * the panel shown on return. Start seeds first-run values and reads the chest time, and Update
 * redraws the cash labels and select button every frame. Update also runs the daily chest
 * countdown and a loading window that calls the ad plugin once and then hides the loading panel.
 * The public methods are UI button handlers, and most of them first play the click sound through
 * aud.
 */
using System;
using UnityEngine;
using Ads_Plugin_By_Ixrotor;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;


/// <summary>
/// The class keeps no running totals of its own: cash is read back from PlayerPrefs on each use, so
/// another scene that changes "Cashh" is seen on the next frame.
/// </summary>
public class MainManuHandl : MonoBehaviour
{
    /// <summary>
    /// Car renderers tinted by the colour buttons; indices 0 to 4 are used, though not in the same
    /// order as _currentID.
    /// </summary>
    public GameObject[] cars;
    public Text cash;
    public Text shopcash;
    public Text Grgcash;
    /// <summary>
    /// Ten garage images, indexed 0 to 9: the garage handlers show IMG[0] for every car but the
    /// first, plus IMG[id] and IMG[id + 5].
    /// </summary>
    public GameObject[] IMG;
    public AudioSource aud;
    /// <summary>
    /// Cash needed before the select button enables, indexed by _currentID; entry 0 is 0, so the
    /// first car passes with any cash that is not negative.
    /// </summary>
    private int[] requiredCash = { 0, 10000, 15000, 20000};
    /// <summary>
    /// Menu panels indexed 0 to 10; several handlers must agree on which index is which screen, so
    /// reordering this array in the scene changes every handler.
    /// </summary>
    public GameObject[] Panel;
    public GameObject slectbtn;
    /// <summary>
    /// Garage car index kept in the range 0 to 4 by the wrap checks in garagePrev and garageNext;
    /// it starts at 0 on each scene load.
    /// </summary>
    private int _currentID;
    /// <summary>
    /// One display object per garage car; exactly the one matching _currentID is active after a
    /// garage step.
    /// </summary>
    public GameObject[] GOList;
    public AudioSource AudSrc;
    Loginn LoginObj;
    public Text nameTxt;
    /// <summary>
    /// Colour UI objects: entries 0 and 1 are the colour-picking controls, and entries 2 to 6 are
    /// turned back on when leaving that mode.
    /// </summary>
    public GameObject[] ColorBtnArr;
    public GameObject ChestBtn;
    /// <summary>
    /// DateTime ticks of the last chest claim, stored as a decimal string under "LastChstOpn"
    /// because PlayerPrefs has no 64-bit integer type.
    /// </summary>
    private ulong lastChestOpen;
    public Text chesttimer;
    /// <summary>
    /// Two objects shown only while the last garage car (id 4) is on screen.
    /// </summary>
    public GameObject[] ratea;
    /// <summary>
    /// Chest cooldown in milliseconds: 86,400,000 ms is 86,400 s, which is 24 hours.
    /// </summary>
    public float msToWait = 86400000f;
    bool adBoolh;
    bool adPending;
    bool adbool2;
    bool adbool3;
    /// <summary>
    /// Seconds left in the loading window; Update lowers it every frame and lets it go below zero.
    /// </summary>
    public float loadtime;
    public GameObject LaodingPnl;

    // Start is called before the first frame update
    void Start()
    {
        // Start opens a 6-second loading window with the ad armed, the same pair that selectBtn
        // sets.
        loadtime = 6f;
        adPending = true;
        
        // Time.timeScale is static and survives scene loads, so a scene that left it at another
        // value would otherwise slow or freeze this menu.
        Time.timeScale = 1;
        Plugins_Initilization.Show_AdmobBanner_TopLeft_SmallSize();
        // Free mode is cleared each time the menu loads; FreeMode sets it to 1 just before leaving
        // the scene.
        PlayerPrefs.SetInt("freemode", 0);
        nameTxt.text = PlayerPrefs.GetString("PlayerName");
        // These checks run in order and later ones overwrite the panel state of earlier ones. If
        // "failmain" and one of the level flags are both 1, the level-selection view (panels 3 and
        // 8) wins. "failmain" is not cleared here, unlike the three flags below.
        if (PlayerPrefs.GetInt("failmain") == 1)
        {
            Panel[3].SetActive(false);
            Panel[8].SetActive(false);
            Panel[0].SetActive(true);
            Panel[10].SetActive(false);
        }
        // Each level flag, when set to 1 before returning to this scene, reopens the
        // level-selection panels, and it is reset to 0 so it takes effect once.
        if (PlayerPrefs.GetInt("ftbool") == 1)
        {
            Panel[3].SetActive(true);
            Panel[8].SetActive(true);
            Panel[0].SetActive(false);
            Panel[10].SetActive(false);
            PlayerPrefs.SetInt("ftbool", 0);
        }
        if (PlayerPrefs.GetInt("cbool") == 1)
        {
            Panel[3].SetActive(true);
            Panel[8].SetActive(true);
            Panel[0].SetActive(false);
            Panel[10].SetActive(false);
            PlayerPrefs.SetInt("cbool", 0);
        }
        if (PlayerPrefs.GetInt("sbool") == 1)
        {
            Panel[3].SetActive(true);
            Panel[8].SetActive(true);
            Panel[0].SetActive(false);
            Panel[10].SetActive(false);
            PlayerPrefs.SetInt("sbool", 0);
        }


        // First-run seeding: PlayerPrefs returns 0 for a missing key, so this block runs once and
        // starts all three modes at level 1.
        if (PlayerPrefs.GetInt("once") == 0)
        {
            PlayerPrefs.SetInt("snowinn", 1);
            PlayerPrefs.SetInt("offroad", 1);
            PlayerPrefs.SetInt("cityinn", 1);
            PlayerPrefs.SetInt("once", 1);
        }
        // Separate first-run marker, so the 500 starting cash is granted once and is not granted
        // again after "once" is set.
        if (PlayerPrefs.GetInt("2nd") == 0)
        {
            PlayerPrefs.SetInt("Cashh", 500);
            PlayerPrefs.SetInt("2nd", 1);
        }
        // A missing "Muzic" key reads as 0, so music is on by default; SoundOffBtn stores 1 to
        // turn it off.
        if (PlayerPrefs.GetInt("Muzic") == 0)
        {
            AudSrc.enabled = true;
        }
        else
            AudSrc.enabled = false;
       
        // Only logs the network state; nothing else in the menu depends on it.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Error. Check internet connection!");
        }
        else
        {
            print("internet chl rha h");
        }
        // If the key is missing or unparsable, TryParse leaves lastChestOpen at 0. The elapsed time
        // is then the whole tick count since year 1, far more than a day, so the chest counts as
        // ready on a first run.
        ulong.TryParse(PlayerPrefs.GetString("LastChstOpn"), out lastChestOpen);

        // Disabling the button here is what starts Update's countdown branch, which turns the
        // button back on when the cooldown ends.
        if (IsChestReady() == false)
        {
            ChestBtn.transform.GetComponent<Button>().interactable = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Kept counting below zero after the window ends; only selectBtn puts it back to 6.
        loadtime-= Time.deltaTime;
       
        // Every label is refreshed from PlayerPrefs each frame, so a chest reward or a change made
        // by another scene appears at once.
        cash.text = PlayerPrefs.GetInt("Cashh").ToString();
        Grgcash.text = PlayerPrefs.GetInt("Cashh").ToString();
        shopcash.text = PlayerPrefs.GetInt("Cashh").ToString();
        
        // The first branch whose threshold and id both match wins. For example, with 12,000 cash
        // and _currentID 2, 12,000 is below 15,000, so no branch matches and the select button is
        // disabled. Car 4 is checked against the same 20,000 as car 3.
        if (PlayerPrefs.GetInt("Cashh") >= requiredCash[0] && _currentID == 0)
        {
            slectbtn.transform.GetComponent<Button>().interactable = true;
            // Hides the images that the garage handlers switched on for this car once the player
            // can afford it.
            IMG[0].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Cashh") >= requiredCash[1] && _currentID == 1)
        {
            slectbtn.transform.GetComponent<Button>().interactable = true;
            IMG[0].SetActive(false);
            IMG[1].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Cashh") >= requiredCash[2] && _currentID == 2)
        {
            slectbtn.transform.GetComponent<Button>().interactable = true;
            IMG[0].SetActive(false);
            IMG[2].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Cashh") >= requiredCash[3] && _currentID == 3)
        {
            slectbtn.transform.GetComponent<Button>().interactable = true;
            IMG[0].SetActive(false);
            IMG[3].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Cashh") >= requiredCash[3] && _currentID == 4)
        {
            slectbtn.transform.GetComponent<Button>().interactable = true;
            IMG[0].SetActive(false);
            IMG[4].SetActive(false);
        }
        else
        {
            slectbtn.transform.GetComponent<Button>().interactable = false;
        }




        // The countdown runs only while the chest button is disabled, that is, after a claim or a
        // Start that found the cooldown still running.
        if (ChestBtn.transform.GetComponent<Button>().IsInteractable() == false)
        {
            if (IsChestReady())
            {
                ChestBtn.transform.GetComponent<Button>().interactable = true;
                chesttimer.text = "Ready!";
                // The return also skips the loading and ad block below for this one frame.
                return;
            }
            else
            {
                // Same elapsed-time formula as IsChestReady, repeated here to get the remaining
                // time for display.
                ulong diff = ((ulong)System.DateTime.Now.Ticks) - lastChestOpen;
                ulong m = diff / TimeSpan.TicksPerMillisecond;
                // msToWait is a float, so the difference is computed in float and can go negative.
                // The label is only refreshed on this branch, which runs while IsChestReady is
                // false, so secondsLeft stays positive here.
                float secondsLeft = (msToWait - m) / 1000.0f;

                string timerText = string.Empty;
                // Formats hours:minutes:seconds. With secondsLeft 3725.4: 3725 / 3600 gives "1:",
                // subtracting 3600 leaves 125.4, 125 / 60 gives "02:", and 125 % 60 gives "05", so
                // the label reads "1:02:05".
                timerText += ((int)secondsLeft / 3600).ToString() + ":";
                secondsLeft -= ((int)(secondsLeft / 3600)) * 3600;
                timerText += ((int)secondsLeft / 60).ToString("00") + ":";
                timerText += ((int)secondsLeft % 60).ToString("00");

                chesttimer.text = timerText;
            }
        }

        // adPending lets the ad call run once per loading window instead of on every frame. It is
        // cleared right after the call.
        if (loadtime>0 && adPending)
        {
            Plugins_Initilization.Level_Complete_Failed_Pause("A", "U", "H");
            adPending=false;
        }
        // Because loadtime keeps falling, this runs on every frame after the window ends and keeps
        // re-arming adPending; the ad block above stays idle because it also needs loadtime above
        // zero.
        if(loadtime<=0)
        {
            LaodingPnl.SetActive(false);
            adPending = true;
        }

    }


    /// <summary>
    /// Records the claim time in memory and in PlayerPrefs before disabling the button, so both
    /// Update and a later Start measure the cooldown from this moment. It then adds 1000 to the
    /// stored cash.
    /// </summary>
    public void ChestBtnClick()
    {
        lastChestOpen = ((ulong)DateTime.Now.Ticks);
        PlayerPrefs.SetString("LastChstOpn", lastChestOpen.ToString());
        ChestBtn.transform.GetComponent<Button>().interactable = false;
        PlayerPrefs.SetInt("Cashh", PlayerPrefs.GetInt("Cashh") + 1000);
    }

    /// <summary>
    /// Ready when more than msToWait milliseconds have passed since lastChestOpen. For example, a
    /// claim 25 hours ago gives 90,000,000 ms, and 86,400,000 minus 90,000,000 is -3,600,000 ms, so
    /// -3600 s is below zero and the result is true. At exactly 24 hours the value is 0, which is
    /// not below zero, so the result is false.
    /// </summary>
    bool IsChestReady()
    {
        ulong diff = ((ulong)DateTime.Now.Ticks) - lastChestOpen;
        ulong m = diff / TimeSpan.TicksPerMillisecond;
        float secondsLeft = (msToWait - m) / 1000.0f;

        if (secondsLeft < 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// The click sound is started and the quit request follows at once, so the sound may not
    /// finish.
    /// </summary>
    public void ExitBtn()
    {
        aud.Play();
        Application.Quit();
    }
    /// <summary>
    /// Opens settings over the current screen; SettingBck turns panel 0 back on as it closes panel
    /// 1.
    /// </summary>
    public void SettingBtn()
    {
        aud.Play();
        Panel[1].SetActive(true);
    }
    public void SettingBck()
    {
        aud.Play();
        Panel[0].SetActive(true);
        Panel[1].SetActive(false);
    }
    /// <summary>
    /// Stores the music choice that Start reads on the next load, and applies it now by enabling
    /// the music source.
    /// </summary>
    public void SoundOnBtn()
    {
        aud.Play();
        PlayerPrefs.SetInt("Muzic", 0);
        AudSrc.enabled = true;
        
    }
    public void SoundOffBtn()
    {
        aud.Play();
        PlayerPrefs.SetInt("Muzic", 1);
        AudSrc.enabled = false;
    }
    /// <summary>
    /// Steps back one car, so 0 wraps to 4. Each id branch turns on its own GOList entry plus
    /// IMG[0], IMG[id] and IMG[id + 5], and turns all others off. Id 0 shows only IMG[5]. Only id 4
    /// shows ratea and hides the select button.
    /// </summary>
    public void garagePrev()
    {
        
        aud.Play();
        _currentID -= 1;
        // Both bounds are checked so the index stays in 0 to 4 whichever way it moved.
        if (_currentID > 4)
            _currentID = 0;
        if (_currentID < 0)
            _currentID = 4;
        if (_currentID == 0)
        {
            ratea[0].SetActive(false);
            ratea[1].SetActive(false);
            IMG[0].SetActive(false);
            IMG[1].SetActive(false);
            IMG[2].SetActive(false);
            IMG[3].SetActive(false);
            IMG[4].SetActive(false);
            IMG[5].SetActive(true);
            IMG[6].SetActive(false);
            IMG[7].SetActive(false);
            IMG[8].SetActive(false);
            IMG[9].SetActive(false);
            GOList[0].SetActive(true);
            GOList[1].SetActive(false);
            GOList[2].SetActive(false);
            GOList[3].SetActive(false);
            GOList[4].SetActive(false);
            slectbtn.SetActive(true);
        }
        if (_currentID == 1)
        {
            ratea[0].SetActive(false);
            ratea[1].SetActive(false);
            IMG[0].SetActive(true);
            IMG[1].SetActive(true);
            IMG[2].SetActive(false);
            IMG[3].SetActive(false);
            IMG[4].SetActive(false);
            IMG[5].SetActive(false);
            IMG[6].SetActive(true);
            IMG[7].SetActive(false);
            IMG[8].SetActive(false);
            IMG[9].SetActive(false);
            GOList[0].SetActive(false);
            GOList[1].SetActive(true);
            GOList[2].SetActive(false);
            GOList[3].SetActive(false);
            GOList[4].SetActive(false);
            slectbtn.SetActive(true);
        }
        if (_currentID == 2)
        {
            ratea[0].SetActive(false);
            ratea[1].SetActive(false);
            IMG[0].SetActive(true);
            IMG[1].SetActive(false);
            IMG[2].SetActive(true);
            IMG[3].SetActive(false);
            IMG[4].SetActive(false);
            IMG[5].SetActive(false);
            IMG[6].SetActive(false);
            IMG[7].SetActive(true);
            IMG[8].SetActive(false);
            IMG[9].SetActive(false);
            GOList[0].SetActive(false);
            GOList[1].SetActive(false);
            GOList[2].SetActive(true);
            GOList[3].SetActive(false);
            GOList[4].SetActive(false);
            slectbtn.SetActive(true);
        }
        if (_currentID == 3)
        {
            slectbtn.SetActive(true);
            ratea[0].SetActive(false);
            ratea[1].SetActive(false);
            IMG[0].SetActive(true);
            IMG[1].SetActive(false);
            IMG[2].SetActive(false);
            IMG[3].SetActive(true);
            IMG[4].SetActive(false);
            IMG[5].SetActive(false);
            IMG[6].SetActive(false);
            IMG[7].SetActive(false);
            IMG[8].SetActive(true);
            IMG[9].SetActive(false);
            GOList[0].SetActive(false);
            GOList[1].SetActive(false);
            GOList[2].SetActive(false);
            GOList[3].SetActive(true);
            GOList[4].SetActive(false);
        }
        if (_currentID == 4)
        {
            slectbtn.SetActive(false);
            ratea[0].SetActive(true);
            ratea[1].SetActive(true);
            IMG[0].SetActive(true);
            IMG[1].SetActive(false);
            IMG[2].SetActive(false);
            IMG[3].SetActive(false);
            IMG[4].SetActive(true);
            IMG[5].SetActive(false);
            IMG[6].SetActive(false);
            IMG[7].SetActive(false);
            IMG[8].SetActive(false);
            IMG[9].SetActive(true);
            GOList[0].SetActive(false);
            GOList[1].SetActive(false);
            GOList[2].SetActive(false);
            GOList[3].SetActive(false);
            GOList[4].SetActive(true);
        }

    }
    /// <summary>
    /// Mirror of garagePrev with the index stepped forward, so 4 wraps to 0. The per-id visibility
    /// table matches garagePrev, so a change to one table must be copied to the other.
    /// </summary>
    public void garageNext()
    {
      
        aud.Play();
        _currentID += 1;
        if (_currentID > 4)
            _currentID = 0;
        if (_currentID < 0)
            _currentID = 4;
        if (_currentID == 0)
        {
            ratea[0].SetActive(false);
            ratea[1].SetActive(false);
            IMG[0].SetActive(false);
            IMG[1].SetActive(false);
            IMG[2].SetActive(false);
            IMG[3].SetActive(false);
            IMG[4].SetActive(false);
            IMG[5].SetActive(true);
            IMG[6].SetActive(false);
            IMG[7].SetActive(false);
            IMG[8].SetActive(false);
            IMG[9].SetActive(false);
            GOList[0].SetActive(true);
            GOList[1].SetActive(false);
            GOList[2].SetActive(false);
            GOList[3].SetActive(false);
            GOList[4].SetActive(false);
            slectbtn.SetActive(true);
        }
        if (_currentID == 1)
        {
            ratea[0].SetActive(false);
            ratea[1].SetActive(false);
            IMG[0].SetActive(true);
            IMG[1].SetActive(true);
            IMG[2].SetActive(false);
            IMG[3].SetActive(false);
            IMG[4].SetActive(false);
            IMG[5].SetActive(false);
            IMG[6].SetActive(true);
            IMG[7].SetActive(false);
            IMG[8].SetActive(false);
            IMG[9].SetActive(false);
            GOList[0].SetActive(false);
            GOList[1].SetActive(true);
            GOList[2].SetActive(false);
            GOList[3].SetActive(false);
            GOList[4].SetActive(false);
            slectbtn.SetActive(true);
        }
        if (_currentID == 2)
        {
            ratea[0].SetActive(false);
            ratea[1].SetActive(false);
            IMG[0].SetActive(true);
            IMG[1].SetActive(false);
            IMG[2].SetActive(true);
            IMG[3].SetActive(false);
            IMG[4].SetActive(false);
            IMG[5].SetActive(false);
            IMG[6].SetActive(false);
            IMG[7].SetActive(true);
            IMG[8].SetActive(false);
            IMG[9].SetActive(false);
            GOList[0].SetActive(false);
            GOList[1].SetActive(false);
            GOList[2].SetActive(true);
            GOList[3].SetActive(false);
            GOList[4].SetActive(false);
            slectbtn.SetActive(true);
        }
        if (_currentID == 3)
        {
            ratea[0].SetActive(false);
            ratea[1].SetActive(false);
            IMG[0].SetActive(true);
            IMG[1].SetActive(false);
            IMG[2].SetActive(false);
            IMG[3].SetActive(true);
            IMG[4].SetActive(false);
            IMG[5].SetActive(false);
            IMG[6].SetActive(false);
            IMG[7].SetActive(false);
            IMG[8].SetActive(true);
            IMG[9].SetActive(false);
            GOList[0].SetActive(false);
            GOList[1].SetActive(false);
            GOList[2].SetActive(false);
            GOList[3].SetActive(true);
            GOList[4].SetActive(false);
            slectbtn.SetActive(true);
        }
        if (_currentID == 4)
        {
            ratea[0].SetActive(true);
            ratea[1].SetActive(true);
            IMG[0].SetActive(true);
            IMG[1].SetActive(false);
            IMG[2].SetActive(false);
            IMG[3].SetActive(false);
            IMG[4].SetActive(true);
            IMG[5].SetActive(false);
            IMG[6].SetActive(false);
            IMG[7].SetActive(false);
            IMG[8].SetActive(false);
            IMG[9].SetActive(true);
            GOList[0].SetActive(false);
            GOList[1].SetActive(false);
            GOList[2].SetActive(false);
            GOList[3].SetActive(false);
            GOList[4].SetActive(true);
            slectbtn.SetActive(false);
        }
    }
    /// <summary>
    /// Writes the chosen car as four flags with exactly one set to 1. Ids 2 and 3 both set "car3",
    /// and id 4 sets "car4". It then opens the level-selection panels and the loading panel.
    /// </summary>
    public void selectBtn()
    {
        aud.Play();
        Plugins_Initilization.Show_AdmobBanner_TopLeft_SmallSize();

        if (_currentID == 0)
        {
            PlayerPrefs.SetInt("car1", 1);
            PlayerPrefs.SetInt("car2", 0);
            PlayerPrefs.SetInt("car3", 0);
            PlayerPrefs.SetInt("car4", 0);
        }
       
        if (_currentID == 1)
        {
            PlayerPrefs.SetInt("car1", 0);
            PlayerPrefs.SetInt("car2", 1);
            PlayerPrefs.SetInt("car3", 0);
            PlayerPrefs.SetInt("car4", 0);
        }
        if (_currentID == 2 || _currentID == 3)
        {
            PlayerPrefs.SetInt("car1", 0);
            PlayerPrefs.SetInt("car2", 0);
            PlayerPrefs.SetInt("car3", 1);
            PlayerPrefs.SetInt("car4", 0);
        }
        if (_currentID == 4)
        {
            PlayerPrefs.SetInt("car1", 0);
            PlayerPrefs.SetInt("car2", 0);
            PlayerPrefs.SetInt("car3", 0);
            PlayerPrefs.SetInt("car4", 1);
        }

        Panel[2].SetActive(false);
        Panel[3].SetActive(true);
        Panel[4].SetActive(true);
        Panel[5].SetActive(true);
        Panel[6].SetActive(true);
        LaodingPnl.SetActive(true);
        // loadtime and adPending are reset together so that Update shows the ad once and then hides
        // LaodingPnl.
        loadtime = 6f;
        adPending = true;
    }
    /// <summary>
    /// Main menu to garage: hides panel 0 and shows panel 2.
    /// </summary>
    public void MainManuNext()
    {
        aud.Play();
        Panel[0].SetActive(false);
        Panel[2].SetActive(true);
    }
    public void GaragBck()
    {
        aud.Play();
        Panel[0].SetActive(true);
        Panel[2].SetActive(false);
    }
    /// <summary>
    /// Leaves the level screens (panels 2 to 7) and shows the mode choice on panel 8.
    /// </summary>
    public void LevelSelBck()
    {
        aud.Play();

        Panel[2].SetActive(false);
        Panel[3].SetActive(false);
        Panel[4].SetActive(false);
        Panel[5].SetActive(false);
        Panel[6].SetActive(false);
        Panel[7].SetActive(false);
        Panel[8].SetActive(true);
       
    }
    /// <summary>
    /// Steering wheel on and tilt off in the shared RCC_Settings instance; Controls turns both off,
    /// and Tilt turns only the accelerometer on.
    /// </summary>
    public void Steering()
    {
        aud.Play();
		RCC_Settings.Instance.useSteeringWheelForSteering = true;
		RCC_Settings.Instance.useAccelerometerForSteering = false;

	}
    public void Controls()
    {
        aud.Play();
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		RCC_Settings.Instance.useAccelerometerForSteering = false;

	}
    public void Tilt()
    {
        aud.Play();
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		RCC_Settings.Instance.useAccelerometerForSteering = true;

	}

    /// <summary>
    /// The three mode tabs keep exactly one of panels 4, 5 and 6 visible.
    /// </summary>
    public void Offroadbtn()
    {
        aud.Play();
        Panel[4].SetActive(true);
        Panel[5].SetActive(false);
        Panel[6].SetActive(false);
    }
    public void Citybtn()
    {
        aud.Play();
        Panel[4].SetActive(false);
        Panel[5].SetActive(true);
        Panel[6].SetActive(false);
    }
    public void Snowbtn()
    {
        aud.Play();
        Panel[4].SetActive(false);
        Panel[5].SetActive(false);
        Panel[6].SetActive(true);
    }
    /// <summary>
    /// Tints the car for the current garage id and stores the colour code: red 1, green 2, blue 3,
    /// grey 4, yellow 5 across the five colour handlers. Id 0 tints cars[1] and id 1 tints cars[0];
    /// ids 2 to 4 match by index. Renderer.material gives that renderer its own material copy, so
    /// only that car changes.
    /// </summary>
    public void RedClrBtn()
    {
        aud.Play();
        if(_currentID==0)
        {
            cars[1].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.red;
            PlayerPrefs.SetInt("bodycolor", 1);
            

        }
        if (_currentID == 1)
        {
            cars[0].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.red;
            PlayerPrefs.SetInt("bodycolor", 1);
        }
        if (_currentID == 2)
        {
            cars[2].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.red;
            PlayerPrefs.SetInt("bodycolor", 1);
        }
        if (_currentID == 3)
        {
            cars[3].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.red;
            PlayerPrefs.SetInt("bodycolor", 1);
        }
        if (_currentID == 4)
        {
            cars[4].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.red;
            PlayerPrefs.SetInt("bodycolor", 1);
        }


    }
    /// <summary>
    /// Same id-to-car mapping as RedClrBtn, storing colour code 2.
    /// </summary>
    public void GreenClrBtn()
    {
        aud.Play();
        if (_currentID == 0)
        {
            cars[1].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.green;
            PlayerPrefs.SetInt("bodycolor", 2);


        }
        if (_currentID == 1)
        {
            cars[0].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.green;
            PlayerPrefs.SetInt("bodycolor", 2);
        }
        if (_currentID == 2)
        {
            cars[2].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.green;
            PlayerPrefs.SetInt("bodycolor", 2);
        }
        if (_currentID == 3)
        {
            cars[3].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.green;
            PlayerPrefs.SetInt("bodycolor", 2);
        }
        if (_currentID == 4)
        {
            cars[4].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.green;
            PlayerPrefs.SetInt("bodycolor", 2);
        }
    }
    /// <summary>
    /// Same id-to-car mapping as RedClrBtn, storing colour code 3.
    /// </summary>
    public void BlueClrBtn()
    {
        aud.Play();
        if (_currentID == 0)
        {
            cars[1].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.blue;
            PlayerPrefs.SetInt("bodycolor", 3);


        }
        if (_currentID == 1)
        {
            cars[0].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.blue;
            PlayerPrefs.SetInt("bodycolor", 3);
        }
        if (_currentID == 2)
        {
            cars[2].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.blue;
            PlayerPrefs.SetInt("bodycolor", 3);
        }
        if (_currentID == 3)
        {
            cars[3].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.blue;
            PlayerPrefs.SetInt("bodycolor", 3);
        }
        if (_currentID == 4)
        {
            cars[4].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.blue;
            PlayerPrefs.SetInt("bodycolor", 3);
        }
    }
    /// <summary>
    /// Same id-to-car mapping as RedClrBtn, storing colour code 4.
    /// </summary>
    public void GreyClrBtn()
    {
        aud.Play();
        if (_currentID == 0)
        {
            cars[1].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.grey;
            PlayerPrefs.SetInt("bodycolor", 4);


        }
        if (_currentID == 1)
        {
            cars[0].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.grey;
            PlayerPrefs.SetInt("bodycolor", 4);
        }
        if (_currentID == 2)
        {
            cars[2].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.grey;
            PlayerPrefs.SetInt("bodycolor", 4);
        }
        if (_currentID == 3)
        {
            cars[3].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.grey;
            PlayerPrefs.SetInt("bodycolor", 4);
        }
        if (_currentID == 4)
        {
            cars[4].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.grey;
            PlayerPrefs.SetInt("bodycolor", 4);
        }
    }
    /// <summary>
    /// Same id-to-car mapping as RedClrBtn, storing colour code 5.
    /// </summary>
    public void YellowClrBtn()
    {
        aud.Play();
        if (_currentID == 0)
        {
            cars[1].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.yellow;
            PlayerPrefs.SetInt("bodycolor", 5);


        }
        if (_currentID == 1)
        {
            cars[0].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.yellow;
            PlayerPrefs.SetInt("bodycolor", 5);
        }
        if (_currentID == 2)
        {
            cars[2].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.yellow;
            PlayerPrefs.SetInt("bodycolor", 5);
        }
        if (_currentID == 3)
        {
            cars[3].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.yellow;
            PlayerPrefs.SetInt("bodycolor", 5);
        }
        if (_currentID == 4)
        {
            cars[4].gameObject.transform.GetComponent<MeshRenderer>().material.color = Color.yellow;
            PlayerPrefs.SetInt("bodycolor", 5);
        }
    }
    /// <summary>
    /// Turns on the colour controls (entries 0 and 1); ClrChangBackBtn hides them again and turns
    /// entries 2 to 6 back on.
    /// </summary>
    public void ClrChangBtn()
    {
        aud.Play();
        ColorBtnArr[0].SetActive(true);
        ColorBtnArr[1].SetActive(true);
     
    }

    public void ClrChangBackBtn()
    {
        aud.Play();
        ColorBtnArr[0].SetActive(false);
        ColorBtnArr[1].SetActive(false);
        ColorBtnArr[2].SetActive(true);
        ColorBtnArr[3].SetActive(true);
        ColorBtnArr[4].SetActive(true);
        ColorBtnArr[5].SetActive(true);
        ColorBtnArr[6].SetActive(true);
    }
    /// <summary>
    /// The flag is written before the load so the loaded scene can read it; Start on this menu puts
    /// it back to 0.
    /// </summary>
    public void FreeMode()
    {
        aud.Play();
        PlayerPrefs.SetInt("freemode", 1);
        SceneManager.LoadScene("demo scene");
    }
    /// <summary>
    /// Swaps the mode choice (panel 8) for the level list (panel 7).
    /// </summary>
    public void LevelMode()
    {
        aud.Play();

        Panel[8].SetActive(false);
        Panel[7].SetActive(true);
        
    }


    /// <summary>
    /// Each offroad level clears its return flag, stores its level number (1 to 3) and loads the
    /// same "offroad" scene, so that scene must read "offroad" to tell the levels apart.
    /// </summary>
    public void OffroadLevel1()
    { 
        aud.Play();
        PlayerPrefs.SetInt("ftbool", 0);
        PlayerPrefs.SetInt("offroad", 1);
        SceneManager.LoadScene("offroad");
    }
    public void OffroadLevel2()
    {
        aud.Play();
        PlayerPrefs.SetInt("ftbool", 0);
        PlayerPrefs.SetInt("offroad", 2);
        SceneManager.LoadScene("offroad");
    }
    public void OffroadLevel3()
    {
        aud.Play();
        PlayerPrefs.SetInt("ftbool", 0);
        PlayerPrefs.SetInt("offroad", 3);
        SceneManager.LoadScene("offroad");
    }



    /// <summary>
    /// City levels load "demo scene", the same scene as FreeMode; the "freemode" flag, 0 here
    /// because Start cleared it, tells the two apart.
    /// </summary>
    public void CityLevel1()
    {
        aud.Play();
        PlayerPrefs.SetInt("cbool", 0);
        PlayerPrefs.SetInt("cityinn", 1);
        SceneManager.LoadScene("demo scene");
    }
    public void CityLevel2()
    {
        aud.Play();
        PlayerPrefs.SetInt("cbool", 0);
        PlayerPrefs.SetInt("cityinn", 2);
        SceneManager.LoadScene("demo scene");
    }
    public void CityLevel3()
    {
        aud.Play();
        PlayerPrefs.SetInt("cbool", 0);
        PlayerPrefs.SetInt("cityinn", 3);
        SceneManager.LoadScene("demo scene");
    }




    /// <summary>
    /// Snow levels follow the same pattern with "snowinn" and the "scene1" scene.
    /// </summary>
    public void SnowLevel1()
    {
        aud.Play();
        PlayerPrefs.SetInt("sbool", 0);
        PlayerPrefs.SetInt("snowinn", 1);
        SceneManager.LoadScene("scene1");
    }
    public void SnowLevel2()
    {
        aud.Play();
        PlayerPrefs.SetInt("sbool", 0);
        PlayerPrefs.SetInt("snowinn", 2);
        SceneManager.LoadScene("scene1");
    }
    public void SnowLevel3()
    {
        aud.Play();
        PlayerPrefs.SetInt("sbool", 0);
        PlayerPrefs.SetInt("snowinn", 3);
        SceneManager.LoadScene("scene1");
    }

    /// <summary>
    /// Stores 0 for day and 1 for night under "daynightemode"; nothing in this class reads the
    /// value back.
    /// </summary>
    public void daymode()
    {
        aud.Play();
        PlayerPrefs.SetInt("daynightemode", 0);

        
    }
    public void nightmode()
    {
        aud.Play();
        PlayerPrefs.SetInt("daynightemode", 1);

        
        
    }
    /// <summary>
    /// Closes the rating prompt (panel 10) and the garage, shows the main menu, and then opens the
    /// store page.
    /// </summary>
    public void onrateus()
    {
        aud.Play();
        Panel[0].SetActive(true);
        Panel[2].SetActive(false);
        Panel[10].SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.extremeracing.apps");
    
    }
    /// <summary>
    /// Opens the same store page without changing any panel.
    /// </summary>
    public void onrateus2()
    {
        aud.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.extremeracing.apps");

    }

    public void privacylink()
    {
        aud.Play();
        Application.OpenURL("http://www.studio.example/games/privacy/");
    }
    /// <summary>
    /// Dismisses the rating prompt and returns to the main menu.
    /// </summary>
    public void LaterBtn()
    {
        aud.Play();
        Panel[0].SetActive(true);
        Panel[10].SetActive(false);
    }
    /// <summary>
    /// Shop and main menu replace each other; shopcash is kept current by Update while the shop is
    /// open.
    /// </summary>
    public void shopBtn()
    {
        aud.Play();
        Panel[9].SetActive(true);
        Panel[0].SetActive(false);
    }
    public void shopBackBtn()
    {
        aud.Play();
        Panel[0].SetActive(true);
        Panel[9].SetActive(false);
    }

}
