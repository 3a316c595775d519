/*
 * Holds the shared network settings and session state as a single instance: server URLs, platform
 * type, game id, token, the Load object and the WebApplication component that sends requests.
 * NetController reads these values on every request. getOsType must run before OsType is read.
 */
using UnityEngine;
using UnityEngine.Events;

public class NetModel
{
    public const string ios = "ios";
    public const string android = "android";
    public const string debug = "debug";
    private string osType;
    public const string game = "bflbh";
    private static readonly NetModel instance = new NetModel();
    string token;
    Load load;
    bool isNet;
    WebApplication webApplication;
    public static string streamAssetsPath;
    // GAME_SERVER_URL, when set, points the game at another server (the stand-in in stubs/GameServer).
    string serverurl = System.Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "https://api.game-server.example/";//服务端URL

    string cpsurl = "https://cps.game-server.example/";//"CPS服务器URL

    /// <summary>
    /// Sent as gid with every request; the setter can replace it.
    /// </summary>
    private string gid = "69";
    int post_count = 8;

    private NetModel()
    {
    }

    public static NetModel Instance
    {
        get
        {
            return instance;
        }
    }

    public bool IsNet
    {
        get
        {
            return isNet;
        }

        set
        {
            isNet = value;
        }
    }

    //读取服务器URL
    public string Serverurl
    {
        get
        {
            return serverurl;
        }
    }

    public string Cpsurl
    {
        get
        {
            return cpsurl;
        }
    }

    //读取系统类型
    public string OsType
    {
        get
        {
            return osType;
        }

        set
        {
            osType = value;
        }
    }

    public string Game
    {
        get
        {
            return game;
        }
    }

    public string Gid
    {
        get
        {
            return gid;
        }

        set
        {
            gid = value;
        }
    }

    public WebApplication WebApplication
    {
        get
        {
            // Unity's overloaded == makes a destroyed component or GameObject compare equal to
            // null, so after a scene unload the next access creates a new WebApplication object.
            if (webApplication == null || webApplication.gameObject == null)
            {
                GameObject wp = new GameObject();
                wp.name = "WebApplication";
                webApplication = wp.AddComponent<WebApplication>();
            }

            return webApplication;
        }

        set
        {
            webApplication = value;
        }
    }

    public string Token
    {
        get
        {
            return token;
        }

        set
        {
            token = value;
        }
    }

    public Load Load
    {
        get
        {
            return load;
        }

        set
        {
            load = value;
        }
    }

    public int Post_count
    {
        get
        {
            return post_count;
        }

        set
        {
            post_count = value;
            // When the count is set to zero or below, IsNet turns true. Raising the count again
            // does not turn IsNet back to false.
            if (post_count <= 0)
            {
                isNet = true;
            }
        }
    }

    //获取系统类型
    public void getOsType()
    {
        // The streaming assets path is cached in the static field every time this runs.
        streamAssetsPath = Application.streamingAssetsPath;
        if (Application.platform == RuntimePlatform.Android)
        {
            osType = NetModel.android;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            osType = NetModel.ios;
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            osType = NetModel.android;
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            osType = NetModel.android;
        }
    }

}
