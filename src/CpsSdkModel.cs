/*
 * Builds and posts signed analytics requests: each call gathers fields into a dictionary, signs
 * them, adds the signature and posts the JSON through NetModel's web client, logging the reply.
 * The signature is the MD5 hex of all values joined in ascending key order followed by appKey,
 * computed before the sign field is added so it never covers itself. The base url comes from the
 * GAME_CPS_URL environment variable when set, otherwise from the built-in default.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// CPSSdk事件埋点
/// </summary>
public class CpsSdkModel
{
    // ａｐｐｋｅｙ
    string appKey = "YOUR_APP_KEY";
    // 请求地址
    // GAME_CPS_URL, when set, points the events at another server (the stand-in in stubs/GameServer).
    string url = System.Environment.GetEnvironmentVariable("GAME_CPS_URL") ?? "https://analytics.example/";

    private static CpsSdkModel _instance = new CpsSdkModel();

    public CpsSdkModel()
    {

    }

    public static CpsSdkModel Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// 监听服务器错误
    /// </summary>
    public void OnErrorMonitor()
    {
    }

    /// <summary>
    /// 错误监听上报接口
    /// </summary>
    void errorRequest(string type, string message)
    {
        string url_ = url + "OpenApi/log";
        string level = "3"; // 1：测试（调试信息）
                            // 2：提示（用户操作日志）
                            // 3：错误（错误信息）
        string device_id = SystemInfo.deviceUniqueIdentifier;
        string ts = GetTime().ToString();

        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("gid", NetModel.Instance.Gid.ToString());
        data.Add("level", level);
        data.Add("device_id", device_id);
        data.Add("tag", type);
        data.Add("message", message);
        data.Add("ts", ts);

        //获得数据排序后数据md5
        string sign = MyMD5.GenerateMD5(dataSort(data) + appKey);

        data.Add("sign", sign);

        // 调接口
        NetModel.Instance.WebApplication.PostData(url_, JsonConvert.SerializeObject(data), (bool result, string res) =>
        {
            Debug.Log("###运行日志上报结果：" + res);
        });
    }

    /// <summary>
    /// 事件上传
    /// </summary>
    /// <param name="key">唯一键</param>
    /// <param name="value">数据</param>
    public void EventRequest(string key, string value)
    {
        string url_ = url + "OpenApi/event";
        string ts = GetTime().ToString();
        string device_id = SystemInfo.deviceUniqueIdentifier;

        // Dictionary.Add throws ArgumentException if a key repeats, so each field name may be
        // added only once.
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("gid", NetModel.Instance.Gid.ToString());
        data.Add("event_key", key);
        data.Add("params", value);
        data.Add("device_id", device_id);
        data.Add("ts", ts);

        //获得数据排序后数据md5
        string dataSortStr = dataSort(data) + appKey;
        // For an event the sorted keys are device_id, event_key, gid, params, ts, so the signed
        // text is the device id, key, gid, params and timestamp run together, then appKey.
        string sign = MyMD5.GenerateMD5(dataSortStr);

        data.Add("sign", sign);

        Debug.Log("###埋点Sign：" + sign);
        Debug.Log("###埋点请求url：" + url_);
        Debug.Log("###埋点参数：" + JsonConvert.SerializeObject(data));

        // 调接口
        NetModel.Instance.WebApplication.PostData(url_, JsonConvert.SerializeObject(data), (bool result, string res) =>
        {
            Debug.Log("###埋点上报结果：" + res);
        });
    }

    /// <summary>
    /// 获得毫秒时间戳
    /// </summary>
    /// <returns>毫秒级时间戳</returns>
    private long GetTime()
    {
        DateTime startDate = new System.DateTime(1970, 1, 1);
        TimeSpan ts = DateTime.Now.ToUniversalTime() - startDate;
        // Adding 0.5 before the cast rounds the millisecond count to nearest instead of
        // truncating; local time is converted to UTC before subtracting the Unix epoch.
        return (long)(ts.TotalMilliseconds + 0.5);
    }

    /// <summary>
    /// 数据排序
    /// </summary>
    /// <param name="data">所需签名数据</param>
    /// <returns>排序结果</returns>
    private string dataSort(Dictionary<string, string> data)
    {
        string str = "";
        var dictList = new List<string>(data.Keys);
        dictList.Sort();
        for (int i = 0; i < dictList.Count; i++)
        {
            Debug.Log("埋点排序拼接：" + i + "  " + dictList[i] + "  " + data[dictList[i]]);
            // Values are joined with no separator and without key names, so the signature depends
            // only on the values in sorted key order.
            str += data[dictList[i]];
        }

        return str;
    }
}
