/*
 * Sends ad and analytics-event requests from game code to native code. On Android they go through
 * AndroidRequest's Java object by method name; on other platforms they go through functions linked
 * into the player. A singleton holds the rewarded-video state. playRewardedVideoAd stores the ad
 * type and callback and blocks new requests. The block lasts until getAdState, which
 * AndroidCallUnityMethod.getAdstate feeds with a numeric state, clears it and runs the callback
 * when the video played.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lazy singleton. Every method reads the platform and realAndroid at call time, so a change to
/// realAndroid takes effect on the next call.
/// </summary>
public class AdControl
{
    /// <summary>
    /// __Internal binds these to native functions linked into the player itself rather than to a
    /// separate library. The string carries the ad code or the event name.
    /// </summary>
    [DllImport("__Internal")]
    public static extern void showAd(string str1);

    [DllImport("__Internal")]
    public static extern void closeAd(string str1);

    [DllImport("__Internal")]
    public static extern void iosEvent(string str1);

    private static AdControl _instace;
    //是否已播放广告
    private bool adFlig = true;
    public static AdControl Instance
    {
        get
        {
            if (_instace == null)
            {
                _instace = new AdControl();
            }
            return _instace;
        }
    }
    /// <summary>
    /// Decides which path each call takes. On Android, ad display calls reach native code only
    /// while it is false, whereas saveAppStaticCum sends events only while it is true.
    /// </summary>
    public bool realAndroid = false;
    /// <summary>
    /// 显示广告条
    /// </summary>
    public void showBanner()
    {
        Debug.Log("显示banner");
        // Passes only on an Android player with realAndroid false. The value 1 sent to native
        // showAd is this method's ad code; the other show methods use 0, 2, 3 and 4.
        if (Application.platform != RuntimePlatform.Android || realAndroid)
        {
            return;
        }
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AndroidRequest.Instance.Call("showAd", 1);
                break;

            default:
                showAd("1");
                break;
        }
    }

    /// <summary>
    /// 隐藏广告条
    /// </summary>
    public void hideBanner()
    {
        Debug.Log("隐藏banner");
        // Unlike the show calls, this guard ignores realAndroid, so a hide request reaches native
        // code on any Android player.
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AndroidRequest.Instance.Call("closeAd", 1);
                break;

            default:
                closeAd("1");
                break;
        }
    }

    /// <summary>
    /// 显示信息流
    /// </summary>
    public void showInfomationFlow()
    {
        
        if (Application.platform != RuntimePlatform.Android || realAndroid)
        {
            return;
        }
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AndroidRequest.Instance.Call("showAd", 0);
                break;

            case RuntimePlatform.IPhonePlayer:
                showAd("0");
                break;
        }

    }

    /// <summary>
    /// 隐藏信息流广告
    /// </summary>
    public void hideInfomationFlow()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AndroidRequest.Instance.Call("closeAd", 0);
                break;

            case RuntimePlatform.IPhonePlayer:
                closeAd("0");
                break;
        }
        
    }

    /// <summary>
    /// 显示插屏广告
    /// </summary>
    public void showScreenInsertion()
    {
        if (Application.platform != RuntimePlatform.Android || realAndroid)
        {
            return;
        }
        //屏蔽掉其他平台的原因是没有适配和没有需求
        AndroidRequest.Instance.Call("showAd", 2);
    }

    /// <summary>
    /// Set by playRewardedVideoAd and read by getAdState. The callback is not cleared after it
    /// runs, so it stays until the next request replaces it.
    /// </summary>
    private int adtype;
    private Action<bool, int> callback;

    /// <summary>
    /// 播放广告激励视频
    /// </summary>
    public void playRewardedVideoAd(int _adtype = 0, Action<bool, int> _callback = null)
    {
        // A second request made while one is pending is dropped without calling its callback. For
        // example, two quick taps give one video and one reward.
        if (!adFlig)
        {
            return;
        }
        Debug.Log("播放激励视频");
        adFlig = false;
        adtype = _adtype;
        callback = _callback;
        // Outside Android, or with realAndroid set, the request is answered at once as played. The
        // callback then fires synchronously with the given type before this method returns.
        if (Application.platform != RuntimePlatform.Android || realAndroid)
        {
            getAdState(1, _adtype);
            return;
        }
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AndroidRequest.Instance.Call("showAd", 4);
                break;
            case RuntimePlatform.IPhonePlayer:
                Debug.Log("播放ios");
                showAd("4");
                break;

            default:
                getAdState(1, _adtype);
                break;
        }
    }
    /// <summary>
    /// 广告回调
    /// </summary>
    /// <param name="state"></param>
    public void getAdState(int state, int adtype)
    {
        // Any nonzero state counts as played. A state of 0 clears the guard but fires no callback.
        // The callback gets the type stored by the request, since the native answer carries none.
        bool isPlay = state == 0 ? false : true;
        Debug.Log("视频回调：" + isPlay);
        // Cleared before the state check, so a failed or skipped video still lets the next request
        // through.
        adFlig = true;
        if (!isPlay)
        {
            return;
        }
        //调用回调
        callback?.Invoke(isPlay, this.adtype);
    }
    /// <summary>
    /// 播放竖屏视频广告
    /// </summary>
    public void playScreenViderAd()
    {
        if (Application.platform != RuntimePlatform.Android || realAndroid)
        {
            return;
        }
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AndroidRequest.Instance.Call("showAd", 3);
                break;

            case RuntimePlatform.IPhonePlayer:
                Debug.Log("播放ios全屏");
                showAd("3");
                break;
        }
    }

    /// <summary>
    /// 保存埋点
    /// </summary>
    /// <param name="str"></param>
    public void saveAppStaticCum(string str)
    {
        Debug.Log("添加埋点：" + str);
        // Events are sent only when realAndroid is true, the opposite of the ad calls. Otherwise
        // the string is only logged.
        if (!realAndroid)
        {
            return;
        }
        
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                // On Android the native method is named "event"; on an iPhone player the linked
                // iosEvent function receives the same string.
                AndroidRequest.Instance.Call("event", str);
                break;

            case RuntimePlatform.IPhonePlayer:
                iosEvent(str);
                break;
        }
    }

}
