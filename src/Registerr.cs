/*
 * Registers a local account from three input fields. Update copies their text on every frame, and
 * RegisterButton checks the copies, transforms the password and writes the username and
 * transformed password to a per-username text file in a fixed folder. Failed checks open message
 * panels 2 to 4, which OkBtn hides; on success panel 0 is shown and panel 1 hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using System;
using UnityEngine.Advertisements;
public class Registerr : MonoBehaviour
{
    public GameObject username, password, confPassword;
    string Username, Password, ConfPassword;

    private string form;
    public GameObject[] Panels;
     void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // RegisterButton reads these cached strings, not the input fields.
        Username = username.GetComponent<InputField>().text;
        Password = password.GetComponent<InputField>().text;
        ConfPassword = confPassword.GetComponent<InputField>().text;
    }
    public void RegisterButton()
    {
        bool isUserNameDone = false;
        bool isPasswordDone = false;
        bool isConfPasswordDone = false;
        // Every check runs even after an earlier one fails, so several message panels can open at
        // once; all three flags must be true to register.
        if (Username != string.Empty )
        {
            // An existing file with this name counts as a taken username and only logs a warning,
            // with no panel.
            if (!File.Exists("E:\\UnityTest\\" + Username+ ".txt"))
            {
                isUserNameDone = true;
            }
            else
            {
                Debug.LogWarning("UserName is Taken");
            }
        }
        else
        {
            Debug.LogWarning("UserName Field Is Empty");
            Panels[2].SetActive(true);
        }
        if (Password != string.Empty)
        {
            // Length is counted in chars, and 4 or more passes.
            if (Password.Length >= 4)
            {
                isPasswordDone = true;
            }
            else
            {
                Debug.LogWarning("Password Must be Atleast 4 Chracter Long");
                Panels[3].SetActive(true);
            }
        }
        else
        {
            Debug.LogWarning("Password Field is Empty");
            Panels[2].SetActive(true);
        }
        if (ConfPassword != string.Empty)
        {
            if (ConfPassword == Password)
            {
                isConfPasswordDone = true;
            }
            else
            {
                Debug.LogWarning("Passwords Field Dont Match\t");
                Panels[4].SetActive(true);
            }
        }
        else
        {
            Debug.LogWarning("Confirm Password Field is Empty");
            Panels[2].SetActive(true);
        }
        if (isUserNameDone && isPasswordDone && isConfPasswordDone)
        {
            // Each char is multiplied by its 1-based position plus one and cast back to char: "ab"
            // becomes (char)194 and (char)294, and products above 65535 wrap because the cast
            // keeps the low 16 bits. The foreach keeps iterating the original string after
            // Password is reassigned, and the first flag empties Password before the first append.
            bool first = true;
            int count = 1;
            foreach (char ch in Password)
            {
                if (first)
                {
                    Password = string.Empty;
                    first = false;
                }
                count++;
                Password += ((char)(ch * count)).ToString();
            }
            // The file holds two lines: the username, then the transformed password, joined with
            // the platform newline.
            form = Username + Environment.NewLine + Password;
            File.WriteAllText("E:\\UnityTest\\" + Username + ".txt", form);
            username.GetComponent<InputField>().text = string.Empty;
            password.GetComponent<InputField>().text = string.Empty;
            confPassword.GetComponent<InputField>().text = string.Empty;
            print("Registration Complete");
            Panels[0].SetActive(true);
            Panels[1].SetActive(false);
        }
    }
    /// <summary>
    /// Hides all four message panels, including panel 5, which RegisterButton never opens.
    /// </summary>
    public void OkBtn()
    {
        Panels[2].SetActive(false);
        Panels[3].SetActive(false);
        Panels[4].SetActive(false);
        Panels[5].SetActive(false);
    }
}
