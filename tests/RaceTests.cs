/*
 * Plays the race scenes through frames, button methods and simulated finish-line triggers, reading
 * results from prefs, UI text, time scale and spawned objects. The car keys pick which Player
 * clone spawns, and the track keys pick the level, which sets the timer, the spawn points and the
 * opponents. Cross replays trigger entries in the order given, so that order decides the places.
 * Tests that reach MainMenu first get its seeded 500 cash; the others start from 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RaceTests : Session
{
    /// <summary>
    /// The car's body renderer sits three first-children deep under the car object.
    /// </summary>
    static MeshRenderer Body(GameObject car) => car.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<MeshRenderer>();

    /// <summary>
    /// Sends OnTriggerEnter to the finish line once per car, in argument order, using each car's
    /// own collider. Each car must be active when looked up, because GameObject.Find skips inactive
    /// objects.
    /// </summary>
    static void Cross(MonoBehaviour finish, params string[] cars)
    {
        foreach (var car in cars)
            finish.gameObject.SendMessage("OnTriggerEnter", GameObject.Find(car).GetComponent<Collider>());
    }

    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void OffroadSpawnsTheChosenCarAndNextReturnsToTheLevelPanels()
    {
        // car4 picks the fourth player prefab, so its clone is Player3(Clone).
        PlayerPrefs.SetInt("car4", 1);
        Open<MainManuHandl>("MainMenu").OffroadLevel1();
        Frames(2);
        var game = Find<OffroadGamePlay>();

        // At level 1 the player spawns at point 0, AICar0 at point 2 and AICar1 at point 1.
        Assert.Equal(game.transformm[0].position.x, GameObject.Find("Player3(Clone)").transform.position.x);
        Assert.Equal(game.transformm[2].position.x, GameObject.Find("AICar0(Clone)").transform.position.x);
        Assert.Equal(game.transformm[1].position.x, GameObject.Find("AICar1(Clone)").transform.position.x);
        Assert.Equal("99", game.time.text);
        Assert.Equal("500", game.cash.text);
        // Next raises offroad from 1 to 2 and returns to the menu with panels 3 and 8 shown.
        game.Nextbtn();
        Frames(2);
        Assert.Equal(2, PlayerPrefs.GetInt("offroad"));
        Assert.Equal("3, 8", Scenes.Shown(Find<MainManuHandl>().Panel));
    }

    [Fact]
    public void SnowShowsTheLevelsLayoutAndNextReturnsToTheLevelPanels()
    {
        PlayerPrefs.SetInt("car4", 1);
        Open<MainManuHandl>("MainMenu").SnowLevel2();
        Frames(2);
        var game = Find<SnowGamePlay>();

        // Level 2 activates layout 1, uses spawn points 2 and 3, and starts the clock at 79; Next
        // stores level 3.
        Assert.Equal("1", Scenes.Shown(game.Levels));
        Assert.Equal(game.transformm[2].position.x, GameObject.Find("Player3(Clone)").transform.position.x);
        Assert.Equal(game.transformm[3].position.x, GameObject.Find("AICar0(Clone)").transform.position.x);
        Assert.Equal("79", game.time.text);
        game.Nextbtn();
        Frames(2);
        Assert.Equal(3, PlayerPrefs.GetInt("snowinn"));
        Assert.Equal("3, 8", Scenes.Shown(Find<MainManuHandl>().Panel));
    }

    [Theory]
    [InlineData("offroad", "offroad", 1, "99")]
    [InlineData("offroad", "offroad", 2, "179")]
    [InlineData("offroad", "offroad", 7, "229")]
    [InlineData("scene1", "snowinn", 1, "39")]
    [InlineData("scene1", "snowinn", 2, "79")]
    [InlineData("scene1", "snowinn", 5, "139")]
    public void RaceTimerFollowsTheLevelClampedToThree(string scene, string key, int level, string time)
    {
        PlayerPrefs.SetInt(key, level);
        Scenes.Open(scene);
        Frames(2);

        Assert.Equal(time, Text("time"));
        Assert.Equal(System.Math.Min(level, 3), PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void RaceTimeOverShowsItsPanelAndStopsTime()
    {
        PlayerPrefs.SetInt("offroad", 1);
        var offroad = Open<OffroadGamePlay>("offroad");
        // With 0.5 s left, a single 0.1 s frame already ends the race, freezing time and hiding
        // the play panel.
        offroad.timer = 0.5f;
        Frames(1);
        Assert.True(offroad.TimeOver.activeSelf);
        Assert.False(offroad.GamePlayPnl.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        PlayerPrefs.SetInt("snowinn", 1);
        var snow = Open<SnowGamePlay>("scene1");
        snow.timer = 0.5f;
        Frames(1);
        Assert.True(snow.TimeOver.activeSelf);
        Assert.False(snow.rccpanel.activeSelf);
        // Snow only requires time to be effectively stopped, below 1e-12, rather than exactly 0.
        Assert.True(Time.timeScale < 1e-12f);
    }

    [Fact]
    public void RacePauseAndResume()
    {
        PlayerPrefs.SetInt("offroad", 1);
        var offroad = Open<OffroadGamePlay>("offroad");
        offroad.PauseBtn();
        // Offroad needs a frame before pausing shows; snow is checked right after the call. Pause
        // hides RccPanel[0], and resume shows RccPanel[4] and puts the time scale back to 1.
        Frames(1);
        Assert.Equal((true, false, 0f), (offroad.PausePnl.activeSelf, offroad.RccPanel[0].activeSelf, Time.timeScale));
        offroad.ResumeBtn();
        Frames(1);
        Assert.Equal((false, true, 1f), (offroad.PausePnl.activeSelf, offroad.RccPanel[4].activeSelf, Time.timeScale));

        PlayerPrefs.SetInt("snowinn", 1);
        var snow = Open<SnowGamePlay>("scene1");
        snow.PauseBtn();
        Assert.Equal((true, false, 0f), (snow.PausePnl.activeSelf, snow.GamePlayPnl.activeSelf, Time.timeScale));
        snow.ResumeBtn();
        Assert.Equal((false, true, 1f), (snow.PausePnl.activeSelf, snow.GamePlayPnl.activeSelf, Time.timeScale));
    }

    [Fact]
    public void RaceButtonsRestartLeaveSoundAndRate()
    {
        PlayerPrefs.SetInt("offroad", 1);
        var offroad = Open<OffroadGamePlay>("offroad");
        // Restart reloads the scene, so a fresh gameplay component must be looked up again.
        offroad.RestartBtn();
        Assert.NotSame(offroad, Open<OffroadGamePlay>("offroad"));
        offroad = Find<OffroadGamePlay>();
        offroad.SoundOffBtn();
        Assert.Equal((1, false), (PlayerPrefs.GetInt("Muzic"), offroad.AudSrc.enabled));
        offroad.SoundOnBtn();
        Assert.Equal((0, true), (PlayerPrefs.GetInt("Muzic"), offroad.AudSrc.enabled));
        offroad.ratus.SetActive(true);
        // LaterBtn hides the rating prompt that was just shown.
        offroad.LaterBtn();
        Assert.False(offroad.ratus.activeSelf);
        offroad.Lambo_2_Link();
        Assert.Contains("lambo", Application.openedURL);
        offroad.onrateus();
        Assert.Contains("ferrari", Application.openedURL);
        offroad.MainMenuBtn();
        Frames(1);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);

        // Snow needs no level key set here for its links and its menu button to work.
        var snow = Open<SnowGamePlay>("scene1");
        snow.lambo_1_link();
        Assert.Contains("lambo", Application.openedURL);
        snow.MainMenuBtn();
        Frames(1);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData("offroad", 3)]
    [InlineData("scene1", 5)]
    public void RacesPaintThePlayerCarsSharedMaterial(string scene, int code)
    {
        // Code 3 paints blue and code 5 yellow. All three player prefabs share the changed
        // material, unlike the menu, which makes a new one.
        PlayerPrefs.SetInt("bodycolor", code);
        Scenes.Open(scene);
        Frames(1);

        var colour = code == 3 ? Color.blue : Color.yellow;
        Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(colour, Body(GameObject.Find("Player" + i)).sharedMaterial.color));
    }

    [Theory]
    [InlineData("offroad", 0, true)]
    [InlineData("offroad", 1, false)]
    [InlineData("scene1", 0, true)]
    [InlineData("scene1", 1, false)]
    public void RacesLightTheDayOnly(string scene, int mode, bool light)
    {
        PlayerPrefs.SetInt("daynightemode", mode);
        Scenes.Open(scene);
        // The lamp is found before the first frame, because GameObject.Find cannot reach it once
        // night mode has switched it off.
        var lamp = GameObject.Find("DLightl");
        Frames(1);

        Assert.Equal(light, lamp.activeSelf);
    }

    [Fact]
    public void SteeringModesSetBothFlagsInTheMenuAndTheRaces()
    {
        var menu = Open<MainManuHandl>("MainMenu");
        SteeringModes(menu.Steering, menu.Tilt, menu.Controls);
        var offroad = Open<OffroadGamePlay>("offroad");
        SteeringModes(offroad.Steering, offroad.Tilt, offroad.Controls);
        var snow = Open<SnowGamePlay>("scene1");
        SteeringModes(snow.Steering, snow.Tilt, snow.Controls);
    }

    static void SteeringModes(System.Action steering, System.Action tilt, System.Action controls)
    {
        var settings = RCC_Settings.Instance;
        // Both flags start opposite to the expected values, so each assert proves that the mode
        // call set both of them.
        foreach (var (mode, wheel, accelerometer) in new[] { (steering, true, false), (tilt, false, true), (controls, false, false) })
        {
            settings.useSteeringWheelForSteering = !wheel;
            settings.useAccelerometerForSteering = !accelerometer;
            mode();
            Assert.Equal((wheel, accelerometer), (settings.useSteeringWheelForSteering, settings.useAccelerometerForSteering));
        }
    }

    [Fact]
    public void RaceAdsAddToTheCashAfterTheMenuReadiedThem()
    {
        // The menu is opened first so that the race ads pay out. Each watch_video(1) adds 50, from
        // 500 to 550 to 600, while watch_video(2) leaves the cash unchanged.
        Open<MainManuHandl>("MainMenu");
        Open<OffroadGamePlay>("offroad").watch_video(1);
        Assert.Equal(550, PlayerPrefs.GetInt("Cashh"));
        Open<SnowGamePlay>("scene1").watch_video(1);
        Assert.Equal(600, PlayerPrefs.GetInt("Cashh"));
        Find<SnowGamePlay>().watch_video(2);
        Assert.Equal(600, PlayerPrefs.GetInt("Cashh"));
    }

    [Fact]
    public void CityWinPaysAndNamesTheWinner()
    {
        PlayerPrefs.SetInt("cityinn", 1);
        var finish = Open<CityFinalPoin>("demo scene");
        // The first name label is kept before the crossing so it can be read after the results
        // fill in.
        var winner = finish.namee[0];
        Cross(finish, "PlayerCar");
        // Winning from 0 cash pays 500, and the names are filled in finishing order.
        Frames(1);

        Assert.Equal(500, PlayerPrefs.GetInt("Cashh"));
        Assert.True(finish.CompletePnl.activeSelf);
        Assert.Equal(new[] { "You", "Morgan", "Allie" }, new[] { winner.text, finish.namee[1].text, finish.namee[2].text });
        Assert.False(finish.Hurdle.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(finish.LaodingPnl.activeSelf);
        // Frames still advance with time stopped, and after six seconds the loading panel has
        // closed.
        Frames(60);
        Assert.False(finish.LaodingPnl.activeSelf);
    }

    [Fact]
    public void SnowWinPaysAndNamesTheWinner()
    {
        PlayerPrefs.SetInt("snowinn", 1);
        PlayerPrefs.SetInt("car1", 1);
        var finish = Open<SnowFinalPoint>("scene1");
        var winner = finish.namee[0];
        // The frame lets the player clone spawn before it is looked up.
        Frames(1);
        Cross(finish, "Player0(Clone)");

        Assert.Equal(500, PlayerPrefs.GetInt("Cashh"));
        Assert.True(finish.CompletePnl.activeSelf);
        Assert.True(finish.ratus.activeSelf);
        Assert.Equal(new[] { "You", "Morkel", "Goldi" }, new[] { winner.text, finish.namee[1].text, finish.namee[2].text });
        Assert.Equal(0f, Time.timeScale);
        Assert.True(finish.LaodingPnl.activeSelf);
        Frames(61);
        Assert.False(finish.LaodingPnl.activeSelf);
    }

    [Theory]
    [InlineData("demo scene", "cityinn", 1, "PlayerCar", "Morgan", "Allie", 0f)]
    [InlineData("demo scene", "cityinn", 2, "PlayerCar", "Morgan", "Allie", 0f)]
    [InlineData("scene1", "snowinn", 1, "Player0(Clone)", "Morkel", "Goldi", 0.01f)]
    [InlineData("scene1", "snowinn", 2, "Player0(Clone)", "Morkel", "Goldi", 0f)]
    [InlineData("scene1", "snowinn", 3, "Player0(Clone)", "Morkel", "Goldi", 0f)]
    public void LaterPlacesFailAndListTheOrder(string scene, string key, int level, string player, string first, string second, float lastScale)
    {
        PlayerPrefs.SetInt(key, level);
        PlayerPrefs.SetInt("car1", 1);
        // Each round resets failmain and reloads the scene, then lets one or two rivals finish
        // before the player. The player's name follows them, and an unused slot is left empty.
        foreach (var rivals in new[] { new[] { "Car10" }, new[] { "Car10", "Car60" } })
        {
            PlayerPrefs.SetInt("failmain", 0);
            Scenes.Open(scene);
            Frames(1);
            Cross(GameObject.Find("FinishLine").GetComponent<MonoBehaviour>(), rivals.Append(player).ToArray());

            Assert.True(GameObject.Find("levelFail").activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("failmain"));
            var order = rivals.Length == 1 ? new[] { first, "You", "" } : new[] { first, second, "You" };
            Assert.Equal(order, new[] { Text("namee3"), Text("namee4"), Text("namee5") });
            // One rival always stops time. With two, snow level 1 leaves 0.01 while the other
            // cases stop at 0.
            Assert.Equal(rivals.Length == 1 ? 0f : lastScale, Time.timeScale);
        }
        // No losing round pays anything, so the cash stays at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Cashh"));
    }

    [Fact]
    public void CityLevelThreeCountsOnlyTheSecondEntry()
    {
        PlayerPrefs.SetInt("cityinn", 3);
        var finish = Open<CityFinalPoin>("demo scene");
        // Car10 is ignored at this level. The player, entering second, completes the race, with
        // Car60 not listed.
        Cross(finish, "Car10", "PlayerCar", "Car60");

        Assert.True(finish.CompletePnl.activeSelf);
        Assert.Equal(new[] { "You", "" }, new[] { finish.carName[0].text, finish.carName[1].text });
        Assert.Equal(0.01f, Time.timeScale);
    }
}
