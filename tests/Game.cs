using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one game of the test process: the game's singletons live for the whole process, so the
/// stand-in server starts and the game boots once, as the example does, and every test goes on
/// from the main screen.
/// </summary>
public static class Game
{
    public static GameServer.Server Server;
    public static string PrefsFile;
    /// <summary>What the example's `show` printed once the game had booted.</summary>
    public static List<string> BootScreen;
    static bool booted;

    public static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    public static void Boot()
    {
        if (booted) return;
        booted = true;
        Server = GameServer.Server.Start(FreePort());
        string url = $"http://127.0.0.1:{Server.Port}/";
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", url);
        Environment.SetEnvironmentVariable("GAME_CPS_URL", url);
        PrefsFile = Path.Combine(Path.GetTempPath(), "fortgame-test-" + Guid.NewGuid() + ".json");
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", PrefsFile);
        Example.Start();
        RunUntil(() => GameData.Instance.PlayerData != null && Find("game/LevelView/lv_name_lab") != null, 10);
        Engine.Run(0.5f);
        BootScreen = Example.Show();
    }

    /// <summary>Runs frames until the condition holds, failing after the given seconds of game time.</summary>
    public static void RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; !done(); t += Engine.FrameTime)
        {
            Assert.True(t < seconds, "timed out");
            Engine.Frame();
        }
    }

    /// <summary>The object at the path when the scene holds it (never made up).</summary>
    public static GameObject Find(string path)
    {
        Transform cur = null;
        foreach (var part in path.Split('/'))
        {
            var pool = cur == null ? Engine.Roots() : cur.Cast<Transform>().ToList();
            cur = pool.FirstOrDefault(t => t.name == part);
            if (cur == null) return null;
        }
        return cur.gameObject;
    }

    /// <summary>
    /// Back to the main screen with no popup open, as the pause window's home button leaves it:
    /// each test starts from there.
    /// </summary>
    public static void Home()
    {
        Boot();
        for (int i = 0; i < 20; i++)
        {
            var open = Find("game/PopupView/parent")?.GetComponentsInChildren<BasePop>().FirstOrDefault();
            if (open == null) break;
            PopupController.Instance.hideWindowByName(open.name.Replace("(Clone)", ""));
        }
        Time.timeScale = 1;
        EndlessModel.Instance.Is_begin = false;
        GameData.Instance.LocalData.IsToMain = true;
        GameModel.Instance.Game_status = GameStatus.end;
        GameUiController.Instance.BackHome();
        Engine.Run(0.5f);
    }

    public static string Text(string path) => Find(path)?.GetComponent<Text>().text;

    public static void Call(string path, string method, string arg = null) => Example.Call(path, method, arg);

    public static void Draw(params (float x, float y)[] points)
    {
        foreach (var _ in Example.Draw(points.Select(p => new Vector3(p.x, p.y)).ToList())) Engine.Frame();
        Engine.Frame();
    }
}
