/*
 * Starts the game against its server and checks the main screen and the models filled from the
 * server's replies. The screen is read as "object path: text" lines. A reply that is not the
 * server's JSON is checked to fail. The last test runs the example as a child process with no
 * server listening, and reads what it shows.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootsToTheMainScreenWithTheServersData()
    {
        Game.Boot();
        Assert.Contains("game/LevelView/lv_name_lab: 防守日 1", Game.BootScreen);
        Assert.Contains("game/MoneyView/main_money_lab: 1000", Game.BootScreen);
        Assert.Contains("game/MainUpView/up_box_list0/lv_lab: Lv:1", Game.BootScreen);
        Assert.Contains("game/MainUpView/up_box_list2/money_lab: 50币", Game.BootScreen);
        Assert.True(NetModel.Instance.IsNet);
        // The server sends 600 level entries.
        Assert.Equal(600, GameData.Instance.LevelData.Count);
        Assert.NotEmpty(WinSignModel.Instance.winSignData.Data);
        // Each task keeps the server's reward type and count: the first day task pays 200 coins (1),
        // the first one-time task one boss piece (2).
        Assert.Equal((1, 200), WinTaskModel.Instance.winDayTaskData.Data.Select(t => (t.RewardType, t.RewardCount)).First());
        Assert.Equal((2, 1), WinTaskModel.Instance.winDisposableTaskData.Data.Select(t => (t.RewardType, t.RewardCount)).First());
        Assert.False(string.IsNullOrEmpty(UnityEngine.PlayerPrefs.GetString("token")));
    }

    [Fact]
    public void AReplyThatIsNotTheServersJsonFailsTheRequest()
    {
        Game.Boot();
        // A page served from disk: a GET ends its URL in "?", a POST keeps it.
        string page = Path.Combine(Directory.CreateTempSubdirectory().FullName, "page");
        File.WriteAllText(page + "?", "<html>");
        var got = new List<(bool, string)>();
        NetModel.Instance.WebApplication.Get(page, new Dictionary<string, string>(), (ok, res) => got.Add((ok, res)));
        NetModel.Instance.WebApplication.Post(page + "?", new Dictionary<string, string>(), (ok, res) => got.Add((ok, res)));
        Game.RunUntil(() => got.Count == 2, 2);
        // A failed request still hands the reply text to its callback, with ok false.
        Assert.All(got, g => Assert.Equal((false, "<html>"), g));
    }

    [Fact]
    public void WithTheServerDownTheLoadScreenShowsTheNetError()
    {
        // A file of its own, so the child's saved token and gid are separate from the tests'
        // preferences.
        string prefs = Path.Combine(Path.GetTempPath(), "fortgame-down-" + System.Guid.NewGuid() + ".json");
        File.WriteAllText(prefs, "{\"token\":\"t\",\"gid\":\"1\"}");
        var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
        };
        // FreePort gives a port where nothing listens, so every request fails.
        start.Environment["GAME_SERVER_URL"] = $"http://127.0.0.1:{Game.FreePort()}/";
        start.Environment["GAME_CPS_URL"] = start.Environment["GAME_SERVER_URL"];
        start.Environment["UNITY_PLAYERPREFS"] = prefs;
        using var p = Process.Start(start);
        // The child reads its commands from standard input; closing it ends the run after "show".
        p.StandardInput.WriteLine("wait 2");
        p.StandardInput.WriteLine("show");
        p.StandardInput.Close();
        p.ErrorDataReceived += (s, e) => { };
        // Standard error is drained and thrown away so the child's log cannot fill the pipe while
        // standard output is read to the end.
        p.BeginErrorReadLine();
        string shown = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Assert.Contains("Load/netError", shown);
        Assert.DoesNotContain("GameMain", shown);
    }
}
