/*
 * Runs a login screen. Update copies the two input fields into strings each frame and calls
 * LoginBtn when Enter is pressed. LoginBtn looks for a text file named after the user, decodes its
 * second line and compares it with the typed password. On a match it stores the file's first line
 * in PlayerPrefs as the player name and loads the MainMenu scene; otherwise it activates one of
 * the Panels. RegisterBtn sets the logichk pref that chooses which error panel appears, and OkBtn
 * hides the message panels.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loginn : MonoBehaviour
{
    public GameObject username, password;
    string Username, Password;
    string[] Lines;
    string DecryptedPass;
    /// <summary>
    /// RegisterBtn swaps indexes 0 and 1, OkBtn hides 2 to 7, and LoginBtn shows 5 when there is no
    /// network, so the array needs at least eight entries.
    /// </summary>
    public GameObject[] Panels;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The fields are copied only after this check, so the check sees the text from the
        // previous frame.
        if (Input.GetKeyDown(KeyCode.Return) && Username != string.Empty && Password != string.Empty)
        {
            LoginBtn();
        }
        Username = username.GetComponent<InputField>().text;
        Password = password.GetComponent<InputField>().text;


    }

    public void LoginBtn()
    {
        bool isUserNameDone = false;
        bool isPasswordDone = false;
        if (Application.internetReachability == NetworkReachability.NotReachable)

        {//network not avaliable

            Debug.Log("Error. Check internet connection!");
            Panels[5].SetActive(true);
        }
        else
        {//connection avaliable

            print("internet chl rha h");
            if (Username != string.Empty)
            {
                if (File.Exists(@"E:\UnityTest\" + Username + ".txt"))
                {

                    isUserNameDone = true;
                    // Lines[0] holds the player name and Lines[1] the encoded password; both are
                    // read later in this method.
                    Lines = File.ReadAllLines(@"E:\UnityTest\" + Username + ".txt");
                }
                else
                {
                    Debug.LogWarning("UserName invalid");
                    // logichk is 1 only after RegisterBtn has run. In that case empty fields show
                    // Panels[3] and invalid ones show Panels[4]; otherwise Panels[2] is used for
                    // both.
                    if (PlayerPrefs.GetInt("logichk") == 1)
                    {

                        Panels[4].SetActive(true);
                    }
                    else
                    {


                        Panels[2].SetActive(true);
                    }
                }
            }
            else
            {
                Debug.LogWarning("UserName Field Is Empty");
                if (PlayerPrefs.GetInt("logichk") == 1)
                {
                    Panels[3].SetActive(true);
                }
                else
                {

                    Panels[2].SetActive(true);
                }

            }
            if (Password != string.Empty)
            {
                if (File.Exists(@"E:\UnityTest\" + Username + ".txt"))
                {


                    // Each stored character is divided by its position plus two using integer
                    // division. For example, a code of 194 in the first position gives 97, and 300
                    // in the second gives 100.
                    int count = 1;
                    DecryptedPass = string.Empty;
                    foreach (char ch in Lines[1])
                    {
                        count++;
                        DecryptedPass += ((char)(ch / count)).ToString();
                    }

                    if (Password == DecryptedPass)
                    {

                        isPasswordDone = true;
                    }
                    else
                    {
                        Debug.LogWarning("Password invalid");
                        if (PlayerPrefs.GetInt("logichk") == 1)
                        {
                            Panels[4].SetActive(true);
                        }
                        else
                        {

                            Panels[2].SetActive(true);
                        }
                    }

                }
                else
                {
                    Debug.LogWarning("Password invalid");
                    if (PlayerPrefs.GetInt("logichk") == 1)
                    {
                        Panels[4].SetActive(true);
                    }
                    else
                    {

                        Panels[2].SetActive(true);
                    }
                }
            }
            else
            {
                Debug.LogWarning("Password Field Is Empty");
                if (PlayerPrefs.GetInt("logichk") == 1)
                {
                    Panels[3].SetActive(true);
                }
                else
                {

                    Panels[2].SetActive(true);
                }
            }
            // The username and password checks both run even when the first one fails, so one call
            // can activate more than one panel.
            if (isUserNameDone && isPasswordDone)
            {
                username.GetComponent<InputField>().text = string.Empty;
                password.GetComponent<InputField>().text = string.Empty;


                PlayerPrefs.SetString("PlayerName", Lines[0]);
                print("Login succed");
                print("Player Name :" + PlayerPrefs.GetString("PlayerName"));
                SceneManager.LoadScene("MainMenu");


            }


        }


    }
    public void RegisterBtn()
    {
        Panels[0].SetActive(false);
        Panels[1].SetActive(true);
        // PlayerPrefs keeps this value between sessions, and nothing in this class sets it back.
        PlayerPrefs.SetInt("logichk", 1);
    }
    /// <summary>
    /// Hides Panels[2] through Panels[7], which covers every panel LoginBtn can show, and leaves
    /// Panels[0] and Panels[1] unchanged.
    /// </summary>
    public void OkBtn()
    {
        Panels[2].SetActive(false);
        Panels[3].SetActive(false);
        Panels[4].SetActive(false);
        Panels[5].SetActive(false);
        Panels[6].SetActive(false);
        Panels[7].SetActive(false);

    }
}
