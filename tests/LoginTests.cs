using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoginTests : Session
{
    [Fact]
    public void RegisterThenLogInOpensTheMainMenu()
    {
        Scenes.Open();
        var login = Find<Loginn>();
        var register = Find<Registerr>();
        login.RegisterBtn();
        Type(register.username, name);
        Type(register.password, "secret");
        Type(register.confPassword, "secret");
        Frames(1);
        register.RegisterButton();
        Type(login.username, name);
        Type(login.password, "secret");
        Frames(1);
        login.LoginBtn();
        Frames(1);

        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(name, PlayerPrefs.GetString("PlayerName"));
    }
}
