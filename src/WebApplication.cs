/*
 * Runs UnityWebRequest calls as coroutines on this MonoBehaviour. Get and Post send string pairs
 * as a query string or a form, then check the JSON reply's code field. GetFile fetches a URL
 * without that check, and PostData sends a raw JSON body. Each outcome reaches one (success, text)
 * callback, with "err" as the text on a network or HTTP error in all but PostData. A code mismatch
 * on Get or Post also sends an analytics event through CpsSdkControl.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

public class WebApplication : MonoBehaviour
{
    //请求主机接口
    public void Get(string url, Dictionary<string, string> date, Action<bool, string> action, int code = 1)
    {
        StartCoroutine(GetIenum(url, date, action, code));
    }
    //请求主机接口
    public void Post(string url, Dictionary<string, string> date, Action<bool, string> action, int code = 1)
    {
        StartCoroutine(PostIenum(url, date, action, code));
    }
    //请求客户端Json
    public void GetFile(string url, Action<bool, string> action)
    {
        StartCoroutine(GetFileIenum(url, action));
    }
    IEnumerator GetIenum(string url, Dictionary<string, string> date, Action<bool, string> action, int code)
    {
        // Pairs are appended as given, without escaping, and a trailing '&' remains. For {a:1,
        // b:2} the URL becomes url?a=1&b=2&, and an empty dictionary leaves url?.
        url += "?";
        foreach (var item in date.Keys)
        {
            url += item + "=" + date[item] + "&";
        }
        Debug.Log(url);
        var webRequest = UnityWebRequest.Get(url);
        // The coroutine resumes here after the request completes, so the callback runs later, not
        // inside the Get call.
        yield return webRequest.SendWebRequest();
        if (webRequest.isHttpError || webRequest.isNetworkError)
        {
            action(false, "err");
        }
        else
        {
            // The response body has to be JSON with an integer "code" field; a body that is not
            // fails as a code that does not match.
            if (!IsCode(webRequest.downloadHandler.text, code))
            {
                action(false, webRequest.downloadHandler.text);
                CpsSdkControl.Instance.EventRequest(CpsKey.cps_20007, "1");
            }
            else
            {
                action(true, webRequest.downloadHandler.text);
            }
        }
    }
    IEnumerator PostIenum(string url, Dictionary<string, string> date, Action<bool, string> action, int code)
    {
        WWWForm form = new WWWForm();
        foreach (var item in date.Keys)
        {
            form.AddField(item, date[item]);
        }
        var webRequest = UnityWebRequest.Post(url, form);
        yield return webRequest.SendWebRequest();
        if (webRequest.isHttpError || webRequest.isNetworkError)
        {
            action(false, "err");
        }
        else
        {
            if (!IsCode(webRequest.downloadHandler.text, code))
            {
                action(false, webRequest.downloadHandler.text);
                CpsSdkControl.Instance.EventRequest(CpsKey.cps_20007, "1");
            }
            else
            {
                action(true, webRequest.downloadHandler.text);
            }
        }
    }
    //回复是否为带此code的Json
    bool IsCode(string text, int code)
    {
        try
        {
            // The expected code defaults to 1. Any exception from parsing, field lookup or the int
            // cast becomes false, which the callers handle the same way as a wrong code.
            return (int)JsonMapper.ToObject(text)["code"] == code;
        }
        catch (Exception)
        {
            return false;
        }
    }
    IEnumerator GetFileIenum(string url, Action<bool, string> action)
    {
        var webRequest = UnityWebRequest.Get(url);

        yield return webRequest.SendWebRequest();
        if (webRequest.isHttpError || webRequest.isNetworkError)
        {
            action(false, "err");
        }
        else
        {
            // With no code check here, any successful response body, JSON or not, goes to the
            // callback.
            action(true, webRequest.downloadHandler.text);
        }
    }

    public void PostData(string serverURL, string dictionaryData, Action<bool, string> callback = null)
    {
        StartCoroutine(_PostData(serverURL, dictionaryData, callback));
    }

    public IEnumerator _PostData(string _url, string jsondata, Action<bool, string> callback = null)
    {
        string url = _url;
        // The string is sent as UTF-8 bytes with a JSON content type. Unlike Get and Post, an
        // error passes the response body to the callback instead of "err", and a null callback is
        // skipped.
        byte[] bodyRaw = Encoding.UTF8.GetBytes(jsondata);
        UnityWebRequest _request = new UnityWebRequest(url, "POST");
        _request.uploadHandler = new UploadHandlerRaw(bodyRaw);
        _request.downloadHandler = new DownloadHandlerBuffer();
        _request.SetRequestHeader("Content-Type", "application/json;charset=utf-8");
        yield return _request.SendWebRequest();
        if (_request.isHttpError || _request.isNetworkError)
        {
            Debug.LogError("请求失败: " + _request.error);
            callback?.Invoke(false, _request.downloadHandler.text);
        }
        else
        {
            Debug.Log("请求成功:" + _request.downloadHandler.text);
            callback?.Invoke(true, _request.downloadHandler.text);
        }
    }
}
