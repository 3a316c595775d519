/*
 * Restores or obtains the login credentials and then starts the data request to the server.
 * IniLogin reads a saved token and gid from PlayerPrefs. If both are present, it copies them into
 * NetModel and calls NetController.GetDataToServer. Otherwise getDevice posts the device
 * identifier, game and OS type to the server, then stores the returned token and gid in NetModel
 * and PlayerPrefs before making the same call. A failed post changes nothing and never reaches
 * GetDataToServer.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 登录网络数据管理
/// </summary>
public class AppLogin
{
    private static readonly AppLogin instance = new AppLogin();

    private AppLogin() { }

    public static AppLogin Instance
    {
        get { return instance; }
    }

    public void IniLogin() {
        string Token = PlayerPrefs.GetString("token");
		string Gid = PlayerPrefs.GetString("gid");
		 
		Debug.Log("has token=" + (Token != string.Empty) + " gid= " + Gid);
        // PlayerPrefs.GetString returns an empty string for a key that was never saved. So a first
        // launch, or an empty value for either key, goes to the device request.
        if (Token == string.Empty || Gid == string.Empty)
        {
            getDevice();
        }
        else
        {
			NetModel.Instance.Gid = Gid;
			NetModel.Instance.Token = Token;
			NetController.Instance.GetDataToServer();
		}
    }

    /// <summary>
    /// 获取玩家设备信息
    /// </summary>
    private void getDevice()
    {
        string url = NetModel.Instance.Serverurl + "userapp/getwxToken";
        string deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
		Dictionary<string, string> posts = new Dictionary<string, string>
		{
		    {
				"device",deviceUniqueIdentifier
		    },
		    {
				"game",NetModel.Instance.Game
		    },
            {
				"type",NetModel.Instance.OsType
		    },
		};
        NetModel.Instance.WebApplication.Post(url, posts, (bool is_succ, string res) =>
        {
            if (is_succ)
            {
                // The token is read from the userinfo object and the gid from the autho object of
                // the response.
                JsonData json = JsonMapper.ToObject(res);
                JsonData user_info = json["userinfo"];
                JsonData auto_info = json["autho"];
                string Token = user_info["token"].ToString();
                string Gid = auto_info["gid"].ToString();
                NetModel.Instance.Token = Token;
                NetModel.Instance.Gid = Gid;
                // Saving both values lets the next IniLogin skip the device request.
                PlayerPrefs.SetString("token", Token);
                PlayerPrefs.SetString("gid", Gid);
                NetController.Instance.GetDataToServer();
            }
        });
    }
}
