using UnityEngine;
using Newtonsoft.Json;
using LitJson;
using DG.Tweening;

/// <summary>
/// Receives messages from the native layer. Method names must match the strings the native side
/// sends.
/// </summary>
public class AndroidCallUnityMethod : MonoBehaviour
{
    public void test(string message)
    {
        AndroidRequest.Instance.Call("showToast", message);
    }
    public void bindWXSuccess(string json)
    {
    }
    /// <summary>
    /// 播放广告回调
    /// </summary>
    /// <param name="state"></param>
    public void getAdstate(string state)
    {
        // int.Parse throws on a non-numeric string. The answer carries no ad type, so 0 is passed
        // and AdControl uses the type of the request.
        AdControl.Instance.getAdState(int.Parse(state), 0);
    }
}
