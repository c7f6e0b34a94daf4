/*
 * Runs the registration and login screens of the first scene end to end. Register opens the scene,
 * fills the register fields, waits a frame and presses the button. It also stores both screen
 * components, so LogIn and the asserts work only after Register has run. Accounts are written to a
 * per-test file named after the session's unique name. Shown panels are compared as
 * comma-separated indices of the active entries.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoginTests : Session
{
    Loginn login;
    Registerr register;

    void Register(string user, string password, string confirmation)
    {
        Scenes.Open();
        login = Find<Loginn>();
        register = Find<Registerr>();
        Type(register.username, user);
        Type(register.password, password);
        Type(register.confPassword, confirmation);
        Frames(1);
        register.RegisterButton();
    }

    void LogIn(string user, string password)
    {
        Type(login.username, user);
        Type(login.password, password);
        Frames(1);
        login.LoginBtn();
    }

    [Fact]
    public void RegisterWritesTheAccountAndShowsTheLoginPanel()
    {
        Register(name, "abcd", "abcd");

        // Each character times its position plus one: a*2, b*3, c*4, d*5.
        Assert.Equal(new[] { name, "" + (char)('a' * 2) + (char)('b' * 3) + (char)('c' * 4) + (char)('d' * 5) }, File.ReadAllLines(Account));
        Assert.Equal("", register.username.GetComponent<UnityEngine.UI.InputField>().text);
        Assert.Equal("0", Scenes.Shown(register.Panels));
    }

    [Theory]
    [InlineData("", "secret", "secret", 2)]
    [InlineData("x", "abc", "abc", 3)]
    [InlineData("x", "secret", "secreT", 4)]
    public void RegisterRefusesBadInputAndOkHidesTheError(string user, string password, string confirmation, int panel)
    {
        // Any non-empty user becomes the unique name, so a wrongly written account would land in
        // the file Dispose deletes. The cases map to panels as follows: an empty name shows panel
        // 2, a three-letter password panel 3, and a confirmation that differs only in case panel
        // 4.
        Register(user == "" ? "" : name, password, confirmation);

        Assert.False(File.Exists(Account));
        Assert.True(register.Panels[panel].activeSelf);
        register.OkBtn();
        Assert.Equal("0", Scenes.Shown(register.Panels));
    }

    [Fact]
    public void RegisterLeavesATakenNameAsItWas()
    {
        // The second registration with the same name must leave the file exactly as the first
        // wrote it.
        Register(name, "first", "first");
        string before = File.ReadAllText(Account);
        Register(name, "second", "second");

        Assert.Equal(before, File.ReadAllText(Account));
    }

    [Fact]
    public void RegisterThenEnterLogsInToTheMainMenu()
    {
        Register(name, "secret", "secret");
        Type(login.username, name);
        Type(login.password, "secret");
        Frames(1);
        // The form is submitted with the Return key rather than LoginBtn. The frame after it must
        // find MainMenu active, the name saved as PlayerName and the password field emptied.
        Input.Press(KeyCode.Return);
        Frames(1);

        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(name, PlayerPrefs.GetString("PlayerName"));
        Assert.Equal("", login.password.GetComponent<UnityEngine.UI.InputField>().text);
    }

    [Theory]
    [InlineData(false, true, "wrong", 2)]
    [InlineData(false, false, "secret", 2)]
    [InlineData(false, true, "", 2)]
    [InlineData(true, true, "wrong", 4)]
    [InlineData(true, false, "secret", 4)]
    [InlineData(true, true, "", 3)]
    public void LoginRefusalShowsThePanelOfTheScreen(bool afterRegisterBtn, bool knownName, string password, int panel)
    {
        // Before RegisterBtn every refusal shows panel 2. After it, a wrong password or an unknown
        // name shows panel 4 and an empty password shows panel 3. Ok then leaves panel 1 shown
        // after RegisterBtn and panel 0 otherwise.
        Register(name, "secret", "secret");
        if (afterRegisterBtn)
            login.RegisterBtn();
        // Appending x to the unique name gives a name that no account holds.
        LogIn(knownName ? name : name + "x", password);

        Assert.Equal(Scenes.First, SceneManager.GetActiveScene().name);
        Assert.True(login.Panels[panel].activeSelf);
        login.OkBtn();
        Assert.Equal(afterRegisterBtn ? "1" : "0", Scenes.Shown(login.Panels));
    }

    [Fact]
    public void LoginOfflineShowsTheConnectionPanel()
    {
        Register(name, "secret", "secret");
        // A valid account still fails to log in when offline: panel 5 opens and the first scene
        // stays loaded.
        Application.internetReachability = NetworkReachability.NotReachable;
        LogIn(name, "secret");

        Assert.True(login.Panels[5].activeSelf);
        Assert.Equal(Scenes.First, SceneManager.GetActiveScene().name);
    }
}
