// Stand-ins for the ad services, which are not rebuilt: Unity Ads (Initialize makes it ready and
// Show reports Finished to the callback) and the AdMob banner/interstitial plugin, whose calls are
// only recorded and logged. No network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(ShowResult.Finished);
    }
}

namespace Ads_Plugin_By_Ixrotor
{
    public static class Plugins_Initilization
    {
        public static readonly List<string> calls = new List<string>();

        static void Record(string call)
        {
            calls.Add(call);
            Debug.Log("[ads] " + call);
        }

        public static void Show_AdmobBanner_TopLeft_SmallSize() => Record(nameof(Show_AdmobBanner_TopLeft_SmallSize));
        public static void Show_AdmobBanner_RightBottom_MediumSize() => Record(nameof(Show_AdmobBanner_RightBottom_MediumSize));
        public static void Remove_AdmobBanner_RightBottom_MediumSize() => Record(nameof(Remove_AdmobBanner_RightBottom_MediumSize));
        public static void Level_Complete_Failed_Pause(string a, string b, string c) => Record(nameof(Level_Complete_Failed_Pause));
    }
}
