// The engine's part, standing in for Unity's scene files, which are not rebuilt: builds the
// objects of each scene the scripts load, wires every field the scripts read (objects named
// after the field; one name, one object in a scene), and runs frames, building a scene once a
// script has loaded it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
    public const string First = "Login";
    static readonly Dictionary<string, UnityEngine.Object> made = new Dictionary<string, UnityEngine.Object>(StringComparer.OrdinalIgnoreCase);
    static int built;

    public static void Open(string scene = First)
    {
        SceneManager.LoadScene(scene);
        Sync();
    }

    public static void Frame(float seconds = 0.1f)
    {
        Sync();
        PlayerLoop.Frame(seconds);
        Sync();
    }

    public static string Shown(GameObject[] objects) =>
        string.Join(", ", Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf));

    static void Sync()
    {
        if (built == SceneManager.loadCount)
            return;
        built = SceneManager.loadCount;
        made.Clear();
        switch (SceneManager.GetActiveScene().name)
        {
            case First: Login(); break;
            case "MainMenu": Menu(); break;
            case "offroad": Offroad(); break;
            case "scene1": Snow(); break;
            case "demo scene": City(); break;
        }
    }

    static void Login()
    {
        var login = Wire(Add<Loginn>("Login"), ("Panels", 8));
        var register = Add<Registerr>("Register");
        register.username = Make<GameObject>("RegisterName");
        register.password = Make<GameObject>("RegisterPassword");
        register.confPassword = Make<GameObject>("RegisterConfPassword");
        Wire(register, ("Panels", 6));
        foreach (var field in new[] { login.username, login.password, register.username, register.password, register.confPassword })
            field.AddComponent<InputField>();
        Hide(login.Panels.Skip(1).ToArray());
    }

    static void Menu()
    {
        var menu = Add<MainManuHandl>("MainMenu");
        menu.GOList = Objects("GOList", 5);
        foreach (var car in menu.GOList)
            car.AddComponent<MeshRenderer>().sharedMaterial = new Material();
        // The scene lists the first two cars the other way round; see the colour buttons.
        menu.cars = new[] { menu.GOList[1], menu.GOList[0], menu.GOList[2], menu.GOList[3], menu.GOList[4] };
        Wire(menu, ("IMG", 10), ("Panel", 11), ("ColorBtnArr", 7), ("ratea", 2));
        menu.slectbtn.AddComponent<Button>();
        menu.ChestBtn.AddComponent<Button>();
        Hide(menu.GOList.Skip(1).Concat(menu.IMG).Concat(menu.ratea).Concat(menu.Panel.Skip(1)).Concat(menu.ColorBtnArr.Take(2)).ToArray());
        menu.IMG[5].SetActive(true);
        Hide(Wire(Add<RewardBaseVideo>("RewardVideo")).Pnl);
        Add<OffLLock>("OffroadLocks").obj1 = LevelButtons("OffroadLevels");
        Add<SnowLLock>("SnowLocks").obj1 = LevelButtons("SnowLevels");
        Label<SliderTextShow>("SpeedLabel").add = " km/h";
        Label<SliderTextShowText>("GearLabel").type = SliderTextShowText.Type.GearType;
        Label<SliderTextShowText>("DriveLabel").type = SliderTextShowText.Type.DrivingType;
    }

    static void Offroad()
    {
        var game = Add<OffroadGamePlay>("GamePlay");
        game.Player = Cars("Player", 4, "Player");
        game.AICar = new[] { Car("AICar0", "AICar"), Car("AICar1", "AICar2") };
        Wire(game, ("RccPanel", 5), ("transformm", 3));
        Hide(game.LevelFail, game.PausePnl, game.TimeOver, game.ratus);
        Level(game.transformm);
    }

    static void Snow()
    {
        var finish = Finish(Add<SnowFinalPoint>("FinishLine"));
        var game = Add<SnowGamePlay>("GamePlay");
        game.Player = Cars("Player", 4, "Player");
        game.AICar = new[] { Car("AICar0", "AICar") };
        Wire(game, ("transformm", 6), ("Levels", 3));
        Hide(game.PausePnl, game.TimeOver, finish.CompletePnl);
        Level(game.transformm);
    }

    static void City()
    {
        var finish = Finish(Add<CityFinalPoin>("FinishLine"));
        Hide(finish.CompletePnl);
        Level(new[] { Car("PlayerCar", "Player").transform });
    }

    static T Finish<T>(T finish) where T : MonoBehaviour
    {
        Car("Car10", "AICar");
        Car("Car60", "AICar2");
        Wire(finish, ("carName", 3), ("namee", 6));
        Hide(Make<GameObject>("levelFail"), Make<GameObject>("ratus"));
        return finish;
    }

    // The camera follows the first place; a countdown sign goes after 3 s and the start dust after 5 s.
    static void Level(Transform[] places)
    {
        for (int i = 0; i < places.Length; i++)
            places[i].position = new Vector3(10f * i, 0f, 0f);
        var camera = Add<SmoothFollow>("Main Camera");
        Set(camera, "target", places[0]);
        Set(camera, "rotationDamping", 3f);
        Set(camera, "heightDamping", 2f);
        Add<TimedObjectActivator>("Timers").entries.entries = new[]
        {
            new TimedObjectActivator.Entry { target = Make<GameObject>("Countdown"), action = TimedObjectActivator.Action.Deactivate, delay = 3f },
            new TimedObjectActivator.Entry { target = Hide(Make<GameObject>("GoSign")), action = TimedObjectActivator.Action.Activate, delay = 3f },
        };
        var dust = Add<TimedObjectDestructor>("StartDust");
        Set(dust, "m_TimeOut", 5f);
        Set(dust, "m_DetachChildren", true);
        Make<GameObject>("Spark").transform.parent = dust.transform;
    }

    static T Wire<T>(T script, params (string field, int length)[] arrays) where T : MonoBehaviour
    {
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !typeof(UnityEngine.Object).IsAssignableFrom(type) || f.GetValue(script) != null)
                continue;
            if (!f.FieldType.IsArray)
            {
                f.SetValue(script, Make(f.Name, type));
                continue;
            }
            var array = Array.CreateInstance(type, arrays.Single(a => a.field == f.Name).length);
            for (int i = 0; i < array.Length; i++)
                array.SetValue(Make(f.Name + i, type), i);
            f.SetValue(script, array);
        }
        return script;
    }

    static T Make<T>(string name) where T : UnityEngine.Object => (T)Make(name, typeof(T));

    static UnityEngine.Object Make(string name, Type type)
    {
        if (made.TryGetValue(name, out var known))
            return known;
        var go = new GameObject(name);
        return made[name] = type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.AddComponent(type);
    }

    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static T Label<T>(string name) where T : Component
    {
        var label = Add<Text>(name);
        return label.gameObject.AddComponent<T>();
    }

    static GameObject[] Objects(string name, int count) => Enumerable.Range(0, count).Select(i => Make<GameObject>(name + i)).ToArray();

    static GameObject Hide(params GameObject[] objects)
    {
        foreach (var go in objects)
            go.SetActive(false);
        return objects.FirstOrDefault();
    }

    // Three level buttons, then their three lock icons (children 3..5).
    static GameObject LevelButtons(string name)
    {
        var buttons = new GameObject(name);
        for (int i = 0; i < 6; i++)
            new GameObject(i < 3 ? "Level" + (i + 1) : "Lock" + (i - 2)).transform.parent = buttons.transform;
        return buttons;
    }

    // A car: tagged, with a collider and RCC's controller, and its body's renderer three children deep.
    static GameObject Car(string name, string tag)
    {
        var car = Make<GameObject>(name);
        car.tag = tag;
        car.AddComponent<Collider>();
        car.AddComponent<RCC_CarControllerV3>();
        var part = car.transform;
        foreach (var child in new[] { "Model", "Body", "Paint" })
        {
            var next = new GameObject(child).transform;
            next.parent = part;
            part = next;
        }
        part.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material();
        return car;
    }

    static GameObject[] Cars(string name, int count, string tag) => Enumerable.Range(0, count).Select(i => Car(name + i, tag)).ToArray();

    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
