/*
 * Base class for every test class here. It clears prefs, the time scale, reachability and the
 * plugin call log before each test, and deletes the test's account file afterwards. Helpers open
 * scenes, find components, type into fields and step frames.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time, each from a clean start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Session : IDisposable
{
    /// <summary>
    /// "t" plus 8 hex digits of a new GUID keeps account names and files apart between tests.
    /// </summary>
    protected readonly string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);

    protected Session()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Ads_Plugin_By_Ixrotor.Plugins_Initilization.calls.Clear();
    }

    protected string Account => @"E:\UnityTest\" + name + ".txt";

    protected static T Find<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>
    /// Runs one frame after loading so that Start has run before the component is returned.
    /// </summary>
    protected static T Open<T>(string scene) where T : Component
    {
        Scenes.Open(scene);
        Frames(1);
        return Find<T>();
    }

    protected static void Type(GameObject field, string text) => field.GetComponent<InputField>().text = text;

    /// <summary>
    /// Each frame defaults to 0.1 s, so 10 frames equal one second of game time.
    /// </summary>
    protected static void Frames(int count, float seconds = 0.1f)
    {
        for (int i = 0; i < count; i++)
            Scenes.Frame(seconds);
    }

    /// <summary>
    /// File.Delete does nothing for a missing file, so tests that never register still dispose
    /// without error.
    /// </summary>
    public void Dispose() => File.Delete(Account);
}
