using System.Diagnostics;
using System.IO;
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
        Assert.Equal(600, GameData.Instance.LevelData.Count);
        Assert.NotEmpty(WinSignModel.Instance.winSignData.Data);
        Assert.False(string.IsNullOrEmpty(UnityEngine.PlayerPrefs.GetString("token")));
    }

    [Fact]
    public void WithTheServerDownTheLoadScreenShowsTheNetError()
    {
        string prefs = Path.Combine(Path.GetTempPath(), "fortgame-down-" + System.Guid.NewGuid() + ".json");
        File.WriteAllText(prefs, "{\"token\":\"t\",\"gid\":\"1\"}");
        var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
        };
        start.Environment["GAME_SERVER_URL"] = $"http://127.0.0.1:{Game.FreePort()}/";
        start.Environment["GAME_CPS_URL"] = start.Environment["GAME_SERVER_URL"];
        start.Environment["UNITY_PLAYERPREFS"] = prefs;
        using var p = Process.Start(start);
        p.StandardInput.WriteLine("wait 2");
        p.StandardInput.WriteLine("show");
        p.StandardInput.Close();
        p.ErrorDataReceived += (s, e) => { };
        p.BeginErrorReadLine();
        string shown = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Assert.Contains("Load/netError", shown);
        Assert.DoesNotContain("GameMain", shown);
    }
}
