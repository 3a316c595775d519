/*
 * Runs the game once with Android reported as the platform and once without it, by swapping the
 * UNITY_PLATFORM variable that Application.platform reads on each access. Native calls are checked
 * through the shared AndroidJavaObject.Log, and analytics events through Game.Server.Events. Both
 * are static and collect across tests, so each test counts from a snapshot taken before it acts.
 */
using System;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

/// <summary>On Android the game posts analytics events and shows ads through its native layer.</summary>
public class AndroidTests
{
    /// <summary>
    /// Puts the earlier value back even when body throws; a null platform clears the variable, so
    /// the platform reads as WindowsEditor.
    /// </summary>
    static void OnPlatform(string platform, Action body)
    {
        string was = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", platform);
        try { body(); }
        finally { Environment.SetEnvironmentVariable("UNITY_PLATFORM", was); }
    }

    /// <summary>
    /// Matches whatever object name was logged: "Ads.showAd(1)" counts for "showAd(1)".
    /// </summary>
    static int Calls(string call) => AndroidJavaObject.Log.Count(c => c.EndsWith("." + call));

    [Fact]
    public void OnAndroidAPopupPostsItsSignedEventAndShowsThenHidesTheBanner()
    {
        Game.Home();
        AdControl.Instance.realAndroid = false;
        OnPlatform("Android", () =>
        {
            int events = Game.Server.Events.Count, shown = Calls("showAd(1)"), closed = Calls("closeAd(1)");
            Game.Call("game/GameUiView", "OpenWinTask");
            // Until the event arrives, FirstOrDefault gives a default JsonElement whose ValueKind
            // is Undefined, which is what RunUntil waits on.
            JsonElement Posted() => Game.Server.Events.Skip(events).Select(e => JsonDocument.Parse(e).RootElement)
                .FirstOrDefault(e => e.GetProperty("event_key").GetString() == CpsKey.cps_2001.ToString());
            Game.RunUntil(() => Posted().ValueKind == JsonValueKind.Object, 5);
            Assert.Equal(shown + 1, Calls("showAd(1)"));

            var posted = Posted();
            string F(string k) => posted.GetProperty(k).GetString();
            Assert.Equal("1", F("params"));
            Assert.Equal(NetModel.Instance.Gid, F("gid"));
            // The sign is the MD5 of device_id, event_key, gid, params and ts, joined in that
            // order, followed by the app key.
            string signed = F("device_id") + F("event_key") + F("gid") + F("params") + F("ts") + "YOUR_APP_KEY";
            Assert.Equal(MyMD5.GenerateMD5(signed), F("sign"));

            PopupController.Instance.hideWindowByName("WinTaskView");
            Engine.Run(1);
            // Only growth is checked, so a repeated close call still passes.
            Assert.True(Calls("closeAd(1)") > closed);
        });
    }

    [Fact]
    public void OnAndroidARewardedVideoWaitsForTheNativeAnswerAndGrantsOnce()
    {
        Game.Home();
        AdControl.Instance.realAndroid = false;
        OnPlatform("Android", () =>
        {
            Game.Call("AndroidCallUnityMethod", "getAdstate", "0"); // no video pending
            int shown = Calls("showAd(4)"), first = 0, second = 0, kind = -1;
            AdControl.Instance.playRewardedVideoAd(3, (played, type) => { first++; kind = type; });
            // The second request comes while the first waits, so it gets no showAd(4) of its own
            // and its callback never runs.
            AdControl.Instance.playRewardedVideoAd(0, (played, type) => second++);
            Engine.Run(0.5f);
            Assert.Equal(shown + 1, Calls("showAd(4)"));
            Assert.Equal(0, first);

            // The answer "1" grants the waiting request once, with the type 3 it was asked with.
            Game.Call("AndroidCallUnityMethod", "getAdstate", "1");
            Assert.Equal((1, 0, 3), (first, second, kind));

            // The answer reopens the guard; a video not watched to the end grants nothing.
            AdControl.Instance.playRewardedVideoAd(0, (played, type) => second++);
            Assert.Equal(shown + 2, Calls("showAd(4)"));
            Game.Call("AndroidCallUnityMethod", "getAdstate", "0");
            Assert.Equal((1, 0), (first, second));
        });
    }

    [Fact]
    public void OffAndroidARewardedVideoGrantsAtOnceAndNoEventIsPosted()
    {
        Game.Home();
        AdControl.Instance.realAndroid = false;
        OnPlatform(null, () =>
        {
            Game.Call("AndroidCallUnityMethod", "getAdstate", "0"); // no video pending
            int events = Game.Server.Events.Count, calls = AndroidJavaObject.Log.Count, granted = 0, kind = -1;
            // Off Android each request is granted at once with its own type, with no native answer
            // to wait for.
            AdControl.Instance.playRewardedVideoAd(2, (played, type) => { granted++; kind = type; });
            AdControl.Instance.playRewardedVideoAd(2, (played, type) => granted++);
            Assert.Equal((2, 2), (granted, kind));

            Game.Call("game/GameUiView", "OpenWinTask");
            Engine.Run(1);
            Assert.Equal(events, Game.Server.Events.Count);
            // Opening the same popup as the Android test adds no event and no native call.
            Assert.Equal(calls, AndroidJavaObject.Log.Count);
        });
    }
}
