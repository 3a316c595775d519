/*
 * Front for analytics events: init forwards to the model's error monitor hook, and EventRequest
 * turns the integer key into a string and passes it with its value to CpsSdkModel.
 */
using UnityEngine;
using System.Security.Cryptography;

/// <summary>
/// CPSSdk事件埋点
/// </summary>
public class CpsSdkControl
{
    private static CpsSdkControl _instance = new CpsSdkControl();

    public CpsSdkControl()
    {

    }

    public static CpsSdkControl Instance
    {
        get { return _instance; }
    }

    public void init()
    {

        CpsSdkModel.Instance.OnErrorMonitor();

    }

    /// <summary>
    /// CPS事件上传
    /// </summary>
    public void EventRequest(int key, string value = "1")
    {

        // On every other platform, including the Unity Editor, the event is dropped without any
        // request or log.
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        CpsSdkModel.Instance.EventRequest(key.ToString(), value);
    }


}
