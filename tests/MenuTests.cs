/*
 * Checks the main menu scene through its public button methods and the prefs they leave behind.
 * Each test opens MainMenu with one frame and starts from cleared prefs. Without "once" and "2nd"
 * the menu seeds 500 cash and sets the three track keys. Panel state is compared as
 * comma-separated indices of active entries. Some buttons are invoked by name through reflection,
 * so renaming such a method would fail the test with a null method.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Ads_Plugin_By_Ixrotor;
using Xunit;

public class MenuTests : Session
{
    /// <summary>
    /// Opens MainMenu and runs one 0.1 s frame before returning the menu component.
    /// </summary>
    static MainManuHandl Menu() => Open<MainManuHandl>("MainMenu");

    static bool Selectable(MainManuHandl menu) => menu.slectbtn.GetComponent<Button>().interactable;

    [Fact]
    public void MenuStartShowsThePlayerAndSeedsTheFirstRun()
    {
        PlayerPrefs.SetString("PlayerName", "ann");
        var menu = Menu();

        Assert.Equal("ann", menu.nameTxt.text);
        Assert.Equal(new[] { "500", "500", "500" }, new[] { menu.cash.text, menu.Grgcash.text, menu.shopcash.text });
        // The bitwise AND is 1 when all three seeded keys hold 1; an unseeded 0 in any key makes
        // it 0.
        Assert.Equal(1, PlayerPrefs.GetInt("offroad") & PlayerPrefs.GetInt("snowinn") & PlayerPrefs.GetInt("cityinn"));
        Assert.True(menu.AudSrc.enabled);
        Assert.True(menu.LaodingPnl.activeSelf);
        // Six seconds of frames are enough for the loading panel to close. Start must also have
        // made exactly one call of this plugin method, counted from the log that Session clears.
        Frames(60);
        Assert.False(menu.LaodingPnl.activeSelf);
        Assert.Single(Plugins_Initilization.calls, nameof(Plugins_Initilization.Level_Complete_Failed_Pause));
    }

    [Fact]
    public void MenuStartSeedsOnlyOnceAndKeepsMutedMusic()
    {
        // Setting "once" and "2nd" makes Start keep stored values, so 2000 cash and offroad 3
        // survive while snowinn stays at its default 0. A Muzic value of 1 means muted and
        // disables the audio source.
        PlayerPrefs.SetInt("once", 1);
        PlayerPrefs.SetInt("2nd", 1);
        PlayerPrefs.SetInt("Cashh", 2000);
        PlayerPrefs.SetInt("offroad", 3);
        PlayerPrefs.SetInt("Muzic", 1);
        var menu = Menu();

        Assert.Equal("2000", menu.cash.text);
        Assert.Equal(3, PlayerPrefs.GetInt("offroad"));
        Assert.Equal(0, PlayerPrefs.GetInt("snowinn"));
        Assert.False(menu.AudSrc.enabled);
    }

    [Theory]
    [InlineData("failmain", "0")]
    [InlineData("ftbool", "3, 8")]
    [InlineData("cbool", "3, 8")]
    [InlineData("sbool", "3, 8")]
    public void MenuStartOpensTheReturnScreenOnce(string flag, string panels)
    {
        // failmain opens only panel 0 and stays at 1. The other three flags open panels 3 and 8
        // and are reset to 0, so a second Start would not reopen that screen.
        PlayerPrefs.SetInt(flag, 1);
        var menu = Menu();

        Assert.Equal(panels, Scenes.Shown(menu.Panel));
        Assert.Equal(flag == "failmain" ? 1 : 0, PlayerPrefs.GetInt(flag));
    }

    [Fact]
    public void ChestAddsCashCountsDownAndKeepsTheCashInTheMenu()
    {
        var menu = Menu();
        // The chest adds 1000 to the seeded 500. The timer then reads about a day, 23:xx:xx or
        // 24:00:00, and reopening the menu shows that the cash was stored.
        menu.ChestBtnClick();
        Frames(1);

        Assert.Equal("1500", menu.cash.text);
        Assert.False(menu.ChestBtn.GetComponent<Button>().interactable);
        Assert.Matches(@"^2[34]:\d\d:\d\d$", menu.chesttimer.text);
        menu = Menu();
        Assert.Equal("1500", menu.cash.text);
    }

    [Fact]
    public void ChestIsReadyOnlyAfterMoreThanADay()
    {
        var day = TimeSpan.FromDays(1);
        // LastChstOpn holds DateTime ticks as text. Five minutes short of a day, the timer reads a
        // few minutes, such as 0:04:59, and the chest stays locked.
        PlayerPrefs.SetString("LastChstOpn", (DateTime.Now - day + TimeSpan.FromMinutes(5)).Ticks.ToString());
        var menu = Menu();
        Assert.StartsWith("0:0", menu.chesttimer.text);
        Assert.False(menu.ChestBtn.GetComponent<Button>().interactable);

        // One second past a full day, the chest is interactable as soon as the menu opens.
        PlayerPrefs.SetString("LastChstOpn", (DateTime.Now - day - TimeSpan.FromSeconds(1)).Ticks.ToString());
        menu = Menu();
        Assert.True(menu.ChestBtn.GetComponent<Button>().interactable);

        menu.ChestBtnClick();
        // msToWait is zeroed and the clock advanced 5 ms after the click, so the next frame shows
        // Ready! with the button enabled.
        menu.msToWait = 0f;
        System.Threading.Thread.Sleep(5);
        Frames(1);
        Assert.Equal("Ready!", menu.chesttimer.text);
        Assert.True(menu.ChestBtn.GetComponent<Button>().interactable);
    }

    [Fact]
    public void GarageStepsThroughTheCarsAndSelectsOne()
    {
        PlayerPrefs.SetInt("2nd", 1);
        PlayerPrefs.SetInt("Cashh", 10000);
        var menu = Menu();
        // MainManuNext opens the garage, and one garageNext moves from car 0 to car 1. IMG entry 6
        // goes with car 1 and, with 10000 cash, the car can be selected.
        menu.MainManuNext();
        menu.garageNext();
        Frames(1);

        Assert.Equal("1", Scenes.Shown(menu.GOList));
        Assert.Equal("6", Scenes.Shown(menu.IMG));
        Assert.True(Selectable(menu));
        menu.selectBtn();
        Assert.Equal(1, PlayerPrefs.GetInt("car2"));
        // Selecting stores car2 and opens panels 3 to 6 with the loading panel and a click sound.
        Assert.Equal("3, 4, 5, 6", Scenes.Shown(menu.Panel));
        Assert.True(menu.LaodingPnl.activeSelf);
        Assert.True(menu.aud.isPlaying);
    }

    [Fact]
    public void GarageWrapsAroundBothWays()
    {
        var menu = Menu();
        // Going back from car 0 wraps to car 4, the last of five. Car 4 shows IMG 0, 4 and 9 and
        // rating marks 0 and 1, and hides the select button at the seeded 500 cash. Going forward
        // wraps back to car 0.
        menu.garagePrev();
        Assert.Equal("4", Scenes.Shown(menu.GOList));
        Assert.Equal("0, 4, 9", Scenes.Shown(menu.IMG));
        Assert.Equal("0, 1", Scenes.Shown(menu.ratea));
        Assert.False(menu.slectbtn.activeSelf);
        menu.garageNext();
        Assert.Equal("0", Scenes.Shown(menu.GOList));
        Assert.True(menu.slectbtn.activeSelf);
    }

    /// <summary>
    /// The cash limits are inclusive: car 4 needs 20000, so 19999 fails. Car 2 needs more than
    /// 12000, and car 3 is met by 20000.
    /// </summary>
    [Theory]
    [InlineData(1, 12000, true)]
    [InlineData(2, 12000, false)]
    [InlineData(3, 20000, true)]
    [InlineData(4, 19999, false)]
    [InlineData(4, 20000, true)]
    public void GarageSelectNeedsTheCarsCash(int car, int cash, bool selectable)
    {
        PlayerPrefs.SetInt("2nd", 1);
        PlayerPrefs.SetInt("Cashh", cash);
        var menu = Menu();
        for (int i = 0; i < car; i++)
            menu.garageNext();
        Frames(1);

        Assert.Equal(selectable, Selectable(menu));
    }

    /// <summary>
    /// Indices 2 and 3 both store car3, and each selection leaves the other three keys at 0.
    /// selectBtn is called directly, so button interactability plays no part here.
    /// </summary>
    [Theory]
    [InlineData(0, "car1")]
    [InlineData(1, "car2")]
    [InlineData(2, "car3")]
    [InlineData(3, "car3")]
    [InlineData(4, "car4")]
    public void GarageSelectStoresOneCar(int car, string key)
    {
        var menu = Menu();
        for (int i = 0; i < car; i++)
            menu.garageNext();
        menu.selectBtn();

        foreach (var other in new[] { "car1", "car2", "car3", "car4" })
            Assert.Equal(other == key ? 1 : 0, PlayerPrefs.GetInt(other));
    }

    [Theory]
    [InlineData("RedClrBtn", 1)]
    [InlineData("GreenClrBtn", 2)]
    [InlineData("BlueClrBtn", 3)]
    [InlineData("GreyClrBtn", 4)]
    [InlineData("YellowClrBtn", 5)]
    public void ColourButtonsPaintTheShownCarsOwnMaterial(string button, int code)
    {
        // Colour code n, from 1 to 5, maps to colours[n - 1]: for example GreyClrBtn is code 4 and
        // grey.
        var colours = new[] { Color.red, Color.green, Color.blue, Color.grey, Color.yellow };
        var menu = Menu();
        var body = menu.GOList[0].GetComponent<MeshRenderer>();
        var shared = body.sharedMaterial;
        typeof(MainManuHandl).GetMethod(button).Invoke(menu, null);

        Assert.Equal(colours[code - 1], body.sharedMaterial.color);
        // The button gives the renderer a new material rather than tinting the one it shared
        // before.
        Assert.NotSame(shared, body.sharedMaterial);
        Assert.Equal(code, PlayerPrefs.GetInt("bodycolor"));
    }

    [Fact]
    public void ColourPanelOpensAndCloses()
    {
        var menu = Menu();
        menu.ClrChangBtn();
        // Opening adds entries 0 and 1 to the five always shown; closing removes only those two.
        Assert.Equal("0, 1, 2, 3, 4, 5, 6", Scenes.Shown(menu.ColorBtnArr));
        menu.ClrChangBackBtn();
        Assert.Equal("2, 3, 4, 5, 6", Scenes.Shown(menu.ColorBtnArr));
    }

    [Fact]
    public void MenuButtonsOpenAndCloseTheirPanels()
    {
        var menu = Menu();
        // Each step's expected list is the panel state after that press, so the order matters. For
        // example, Offroadbtn adds 4 to the 0 and 7 that LevelMode left, and LaterBtn leaves 0, 6
        // and 7 as Snowbtn had them.
        var steps = new (Action press, string panels)[]
        {
            (menu.SettingBtn, "0, 1"), (menu.SettingBck, "0"), (menu.MainManuNext, "2"), (menu.GaragBck, "0"),
            (menu.shopBtn, "9"), (menu.shopBackBtn, "0"), (menu.LevelSelBck, "0, 8"), (menu.LevelMode, "0, 7"),
            (menu.Offroadbtn, "0, 4, 7"), (menu.Citybtn, "0, 5, 7"), (menu.Snowbtn, "0, 6, 7"), (menu.LaterBtn, "0, 6, 7"),
        };
        foreach (var (press, panels) in steps)
        {
            press();
            Assert.Equal(panels, Scenes.Shown(menu.Panel));
        }
        menu.MainManuNext();
        // Rate-us opens the store link without changing the panels left by the steps above.
        menu.onrateus();
        Assert.Equal("0, 6, 7", Scenes.Shown(menu.Panel));
        Assert.Contains("play.google.com", Application.openedURL);
        menu.privacylink();
        Assert.Contains("privacy", Application.openedURL);
        // The sound buttons store 1 for off and 0 for on, and toggle the audio source to match.
        menu.SoundOffBtn();
        Assert.Equal((1, false), (PlayerPrefs.GetInt("Muzic"), menu.AudSrc.enabled));
        menu.SoundOnBtn();
        Assert.Equal((0, true), (PlayerPrefs.GetInt("Muzic"), menu.AudSrc.enabled));
        menu.ExitBtn();
        // Exit only requests a quit and still plays the click sound.
        Assert.True(Application.quitRequested);
        Assert.True(menu.aud.isPlaying);
    }

    [Fact]
    public void DayAndNightAreStored()
    {
        var menu = Menu();
        // Night is stored as 1 and day as 0 under daynightemode.
        menu.nightmode();
        Assert.Equal(1, PlayerPrefs.GetInt("daynightemode"));
        menu.daymode();
        Assert.Equal(0, PlayerPrefs.GetInt("daynightemode"));
    }

    [Theory]
    [InlineData("OffroadLevel1", "offroad", 1, "offroad")]
    [InlineData("OffroadLevel2", "offroad", 2, "offroad")]
    [InlineData("OffroadLevel3", "offroad", 3, "offroad")]
    [InlineData("CityLevel1", "cityinn", 1, "demo scene")]
    [InlineData("CityLevel2", "cityinn", 2, "demo scene")]
    [InlineData("CityLevel3", "cityinn", 3, "demo scene")]
    [InlineData("SnowLevel1", "snowinn", 1, "scene1")]
    [InlineData("SnowLevel2", "snowinn", 2, "scene1")]
    [InlineData("SnowLevel3", "snowinn", 3, "scene1")]
    [InlineData("FreeMode", "freemode", 1, "demo scene")]
    public void LevelButtonsStoreTheLevelAndLoadItsScene(string button, string key, int level, string scene)
    {
        var menu = Menu();
        // Buttons are called by name. City levels and FreeMode both load demo scene, and FreeMode
        // stores 1 under its own key.
        typeof(MainManuHandl).GetMethod(button).Invoke(menu, null);
        Frames(1);

        Assert.Equal(level, PlayerPrefs.GetInt(key));
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelLocksHideTheLevelsReached()
    {
        // "once" stops Start from reseeding the track keys set just above.
        PlayerPrefs.SetInt("once", 1);
        PlayerPrefs.SetInt("offroad", 2);
        PlayerPrefs.SetInt("snowinn", 3);
        Menu();

        var offroad = Find<OffLLock>().obj1.transform;
        var snow = Find<SnowLLock>().obj1.transform;
        // Children 3 to 5 lock levels 1 to 3; a lock hides once the stored level reaches its
        // number. Offroad at 2 hides children 3 and 4 and keeps 5, while snow at 3 hides all
        // three.
        Assert.Equal(new[] { false, false, true }, new[] { 3, 4, 5 }.Select(i => offroad.GetChild(i).gameObject.activeSelf));
        Assert.Equal(new[] { false, false, false }, new[] { 3, 4, 5 }.Select(i => snow.GetChild(i).gameObject.activeSelf));
    }

    [Fact]
    public void RewardedVideoAddsCashAndShowsThePanelOffline()
    {
        Menu();
        var reward = Find<RewardBaseVideo>();
        // One watched video adds 50 to the seeded 500. Offline the same call adds nothing and
        // opens Pnl, which OkBtn closes.
        reward.watch_video(1);
        Assert.Equal(550, PlayerPrefs.GetInt("Cashh"));

        Application.internetReachability = NetworkReachability.NotReachable;
        reward.watch_video(1);
        Assert.Equal(550, PlayerPrefs.GetInt("Cashh"));
        Assert.True(reward.Pnl.activeSelf);
        reward.OkBtn();
        Assert.False(reward.Pnl.activeSelf);
    }

    [Theory]
    [InlineData("SpeedLabel", 120f, "120 km/h")]
    [InlineData("GearLabel", 1f, "AUTO")]
    [InlineData("GearLabel", 2.7f, "MANUAL")]
    [InlineData("GearLabel", 3f, "")]
    [InlineData("DriveLabel", 1f, "FWD")]
    [InlineData("DriveLabel", 2f, "RWD")]
    [InlineData("DriveLabel", 3.5f, "AWD")]
    [InlineData("DriveLabel", 4f, "")]
    public void SliderLabelsShowTheValue(string label, float value, string text)
    {
        Menu();
        var go = GameObject.Find(label);
        // ShowValue is sent as a Unity message. In these cases fractional values read as the whole
        // step below: 2.7 shows MANUAL like 2, and 3.5 shows AWD like 3. Values past the last step
        // show an empty string.
        go.SendMessage("ShowValue", value);

        Assert.Equal(text, go.GetComponent<Text>().text);
    }
}
