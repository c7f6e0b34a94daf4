/*
 * Records cars crossing this trigger in finishing order, stops AI cars, and decides the race when
 * the player enters. Finishing first adds 500 to the saved "Cashh" value and fills the win board;
 * finishing second or third sets "failmain" to 1 and fills the loss board. Either outcome shows
 * the loading panel, resets loadtime to 6 with adPending set and stops or slows Time.timeScale.
 * Update then counts the panel down in unscaled time, makes the ad plugin call and hides the panel
 * at zero. The saved "cityinn" value picks which copy of this logic runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CityFinalPoin : MonoBehaviour
{


    /// <summary>
    /// Finishing order: each tagged car that enters writes its name into slot count, so the array
    /// needs one slot per car that can finish.
    /// </summary>
    public Text[] carName;
    /// <summary>
    /// Results text: slots 0 to 2 are written on a win, slots 3 to 5 on a loss.
    /// </summary>
    public Text[] namee;
    /// <summary>
    /// Number of tagged cars recorded so far, which is also the next carName slot; the player's own
    /// entry makes it 1, 2 or 3 for first, second or third.
    /// </summary>
    int count;
    /// <summary>
    /// readIndex is the read position while the order is copied into namee[3..5]. It starts at 0.
    /// </summary>
    int readIndex;
    public GameObject Hurdle;
    /// <summary>
    /// Counts every collider that enters this trigger, tagged or not; at 1 Update hides Hurdle, and
    /// in mode 3 only the entry that brings it to 2 is recorded.
    /// </summary>
    int offCount;
    public GameObject Car10;
    public GameObject Car60;
    public GameObject CompletePnl;
    public GameObject levelFail;
    public GameObject rccpanel;
    public GameObject ratus;
    float tim;
    bool adPending;
    bool adbool2;
    bool adbool3;
    /// <summary>
    /// Seconds left before Update hides the loading panel; it keeps falling below zero once
    /// reached.
    /// </summary>
    public float loadtime;
    public GameObject LaodingPnl;
    // Use this for initialization
    void Start()
    {
        loadtime = 6.0f;
        // timeScale is global and survives scene loads, so it is put back to 1 here after a finish
        // has set it to 0 or 0.01.
        Time.timeScale = 1.0f;
        rccpanel.SetActive(true);
        adPending = true;
        adbool2 = true;
        adbool3 = true;
        count = 0;
        offCount = 0;

    }

    // Update is called once per frame
    void Update()
    {
        // The countdown runs in unscaled time, so it goes on after a finish stops the race.
        loadtime -= Time.unscaledDeltaTime;
        tim -= Time.deltaTime;
        // After the first object enters the trigger, Hurdle is deactivated on every frame while
        // offCount stays at 1.
        if (offCount == 1)
        {
            Hurdle.SetActive(false);

        }
        // Start and every finish set loadtime to 6 with adPending true, so this call runs once per
        // such reset.
        if (loadtime > 0 && adPending)
        {
            Ads_Plugin_By_Ixrotor.Plugins_Initilization.Level_Complete_Failed_Pause("A", "H", "U");
            adPending = false;

        }
        // Once the countdown reaches zero this runs every frame; re-arming adPending here does not
        // repeat the call above, because loadtime stays at or below zero until the next reset.
        if (loadtime <= 0)
        {
            LaodingPnl.SetActive(false);
            adPending = true;
        }
    }

    /// <summary>
    /// Runs for every collider entering; offCount rises before any tag or mode check.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        offCount++;
        print("Count    " + offCount);
        // Mode 1 records every tagged entry, whatever offCount is.
        if (PlayerPrefs.GetInt("cityinn") == 1)
        {
            if (other.gameObject.tag == "AICar")
            {
                carName[count].text = "Morgan";
                count++;
                Car10.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
            }
            if (other.gameObject.tag == "AICar2")
            {
                carName[count].text = "Allie";
                count++;
                Car60.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
            }
            if (other.gameObject.tag == "Player")
            {
                carName[count].text = "You";
                count++;

                print("hjjhjkhkhfkjhaf" + count);
                // count is 1 only when the player is the first tagged car recorded, which is a
                // win.
                if (count == 1)
                {
                    PlayerPrefs.SetInt("Cashh", PlayerPrefs.GetInt("Cashh") + 500);

                    CompletePnl.SetActive(true);
                    rccpanel.SetActive(false);
                    Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize();
                    ratus.SetActive(true);
                    // Only the winner's slot comes from the recorded order; the other two names
                    // are fixed, whatever order the AI cars finish in later.
                    namee[0].text = carName[0].text;
                    namee[1].text = "Morgan";
                    namee[2].text = "Allie";
                    LaodingPnl.SetActive(true);
                    loadtime = 6.0f;
                    adPending = true;
                    // With timeScale 0, scaled time and physics steps stop, so the race is frozen
                    // behind the panel.
                    Time.timeScale = 0;
                }
                // Example: Morgan enters first (carName[0] = Morgan, count 1), then the player
                // (carName[1] = You, count 2), so this branch runs with the player second.
                if (count == 2)
                {
                    rccpanel.SetActive(false);
                    levelFail.SetActive(true);
                    Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize();
                    PlayerPrefs.SetInt("failmain", 1);
                    // Copies carName[0..2] as they stand; on a second place carName[2] has not
                    // been written by this trigger, so it keeps its earlier text.
                    for (int i = 3; i < 6; i++)
                    {
                        namee[i].text = carName[readIndex].text;
                        readIndex++;
                    }
                    LaodingPnl.SetActive(true);
                    loadtime = 6.0f;
                    adPending = true;
                    Time.timeScale = 0;



                }
                // Third place: all three slots have been written, so the copy shows the full
                // order.
                if (count == 3)
                {
                    rccpanel.SetActive(false);
                    levelFail.SetActive(true);
                    Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize();
                    PlayerPrefs.SetInt("failmain", 1);

                    for (int i = 3; i < 6; i++)
                    {
                        namee[i].text = carName[readIndex].text;
                        readIndex++;
                    }

                    LaodingPnl.SetActive(true);
                    loadtime = 6.0f;
                    adPending = true;
                    Time.timeScale = 0;
                }
            }



        }
        // Mode 2 runs the same steps as mode 1.
        if (PlayerPrefs.GetInt("cityinn") == 2)
        {


            if (other.gameObject.tag == "AICar")
            {
                carName[count].text = "Morgan";
                count++;
                Car10.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
            }
            if (other.gameObject.tag == "AICar2")
            {
                carName[count].text = "Allie";
                count++;
                Car60.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
            }
            if (other.gameObject.tag == "Player")
            {
                carName[count].text = "You";
                count++;

                print("hjjhjkhkhfkjhaf");
                if (count == 1)
                {
                    PlayerPrefs.SetInt("Cashh", PlayerPrefs.GetInt("Cashh") + 500);

                    CompletePnl.SetActive(true);
                    rccpanel.SetActive(false);
                    Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize();
                    ratus.SetActive(true);
                    namee[0].text = carName[0].text;
                    namee[1].text = "Morgan";
                    namee[2].text = "Allie";
                    LaodingPnl.SetActive(true);

                    loadtime = 6.0f;
                    adPending = true;
                    Time.timeScale = 0;
                }
                if (count == 2)
                {
                    rccpanel.SetActive(false);
                    levelFail.SetActive(true);
                    Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize();
                    PlayerPrefs.SetInt("failmain", 1);
                    for (int i = 3; i < 6; i++)
                    {
                        namee[i].text = carName[readIndex].text;
                        readIndex++;
                    }
                    LaodingPnl.SetActive(true);
                    loadtime = 6.0f;
                    adPending = true;
                    Time.timeScale = 0;

                }
                if (count == 3)
                {
                    rccpanel.SetActive(false);
                    levelFail.SetActive(true);
                    Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize();
                    PlayerPrefs.SetInt("failmain", 1);

                    for (int i = 3; i < 6; i++)
                    {
                        namee[i].text = carName[readIndex].text;
                        readIndex++;
                    }

                    LaodingPnl.SetActive(true);
                    loadtime = 6.0f;
                    adPending = true;
                    Time.timeScale = 0;
                }
            }
        }
        // Mode 3 acts only on the entry that makes offCount exactly 2, so at most one car is
        // recorded here; if it is the player, count is 1 and the win branch runs.
        if (PlayerPrefs.GetInt("cityinn") == 3 && offCount == 2)
        {

            {
                if (other.gameObject.tag == "AICar")
                {
                    carName[count].text = "Morgan";
                    count++;
                    Car10.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
                }
                if (other.gameObject.tag == "AICar2")
                {
                    carName[count].text = "Allie";
                    count++;
                    Car60.transform.GetComponent<RCC_CarControllerV3>().speed = 0;
                }
                if (other.gameObject.tag == "Player")
                {
                    carName[count].text = "You";
                    count++;

                    print("hjjhjkhkhfkjhaf");
                    if (count == 1)
                    {
                        PlayerPrefs.SetInt("Cashh", PlayerPrefs.GetInt("Cashh") + 500);

                        CompletePnl.SetActive(true);
                        rccpanel.SetActive(false);
                        Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize();
                        ratus.SetActive(true);
                        namee[0].text = carName[0].text;
                        namee[1].text = "Morgan";
                        namee[2].text = "Allie";
                        LaodingPnl.SetActive(true);
                        loadtime = 6.0f;
                        adPending = true;
                        // Unlike every other finish, this sets timeScale to 0.01 rather than 0, so
                        // scaled time still moves at one hundredth speed.
                        Time.timeScale = 0.01f;
                    }
                    if (count == 2)
                    {
                        rccpanel.SetActive(false);
                        levelFail.SetActive(true);
                        Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize();
                        PlayerPrefs.SetInt("failmain", 1);
                        for (int i = 3; i < 6; i++)
                        {
                            namee[i].text = carName[readIndex].text;
                            readIndex++;
                        }
                        LaodingPnl.SetActive(true);

                        loadtime = 6.0f;
                        adPending = true;
                        Time.timeScale = 0;



                    }
                    if (count == 3)
                    {
                        rccpanel.SetActive(false);
                        levelFail.SetActive(true);
                        Ads_Plugin_By_Ixrotor.Plugins_Initilization.Show_AdmobBanner_RightBottom_MediumSize();
                        PlayerPrefs.SetInt("failmain", 1);

                        for (int i = 3; i < 6; i++)
                        {
                            namee[i].text = carName[readIndex].text;
                            readIndex++;
                        }
                        LaodingPnl.SetActive(true);

                        loadtime = 6.0f;
                        adPending = true;
                        Time.timeScale = 0;
                    }
                }
            }


        }

    }

}
