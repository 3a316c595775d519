/*
 * Drives the task view, the sign-in strip and the award popup through UI calls, then checks the
 * task and sign models, the coins, the popups and the local test server's lists. Row finds a
 * task's row by matching its des label against the task's Detail text, so the task view must be
 * open. Ask and ServerEntry fetch a server list and pick one entry by a key, letting each test
 * confirm that a claim or sign also reached the server. Tests set task, sign and boss state on the
 * models before OpenTasks, so the view shows that state.
 */
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The task list, the seven-day sign-in and the award popup, from the main screen's OpenWinTask.</summary>
public class TaskSignTests
{
    const string View = "game/PopupView/parent/WinTaskView(Clone)";
    const string Award = "game/PopupView/parent/WinAward(Clone)";

    static JsonNode Ask(string path) => JsonNode.Parse(new HttpClient().GetStringAsync($"http://127.0.0.1:{Game.Server.Port}/{path}").Result);

    /// <summary>
    /// With list null the data node itself is the array, otherwise the named array inside it; First
    /// throws if no entry matches, which fails the test.
    /// </summary>
    static JsonNode ServerEntry(string path, string list, string key, string value) =>
        (list == null ? Ask(path)["data"] : Ask(path)["data"][list]).AsArray().First(e => e[key].ToString() == value);

    static WinTaskItem Row(string tag)
    {
        string detail = WinTaskModel.Instance.getTaskDataByTag(tag).Detail;
        // Passing true includes inactive rows, so a claimed task's row can still be found and
        // checked as hidden.
        return Game.Find(View + "/content").GetComponentsInChildren<WinTaskItem>(true).First(r => r.des.text == detail);
    }

    static void OpenTasks()
    {
        Game.Call("game/GameUiView", "OpenWinTask");
        // Gives the window 0.5 of engine time to open and fill its rows.
        Engine.Run(0.5f);
    }

    static bool Shown(string path) => Game.Find(path)?.activeInHierarchy == true;

    [Fact]
    public void ATaskNotDoneSendsThePlayerToPlayAndOnceDoneIsClaimedForCoins()
    {
        Game.Home();
        GameData.Instance.PlayerData.Level = 5;
        // Every task waiting to be claimed is reset, so only level1 can light the task marker
        // later in this test.
        foreach (var t in WinTaskModel.Instance.winTaskData.Data.Where(t => t.Status == 1)) t.Status = 0;
        var task = WinTaskModel.Instance.getTaskDataByTag("level1");
        task.Passcount = 0;
        // While the task is unfinished its button sends the player to play: the click closes the
        // view and starts a game with status 2, and each round counts once toward task.Count.
        for (int i = 0; i < task.Count; i++)
        {
            OpenTasks();
            Assert.Equal("前往", Row("level1").getBtnText.text);
            Row("level1").onGetBtnClick();
            Assert.False(Shown(View));
            Assert.Equal(2, GameModel.Instance.Game_status);
            Game.Home();
        }
        Assert.Equal(1, task.Status);
        OpenTasks();
        // After three rounds the progress reads 3/3 and the button text changes to the claim
        // label.
        Assert.Equal("3/3", Row("level1").progress.text);
        Assert.Equal("领取", Row("level1").getBtnText.text);
        Game.Call(View, "OnCloseBtnClick");
        // With a task ready to claim, the red marker on the main screen's task button shows.
        Assert.True(Shown("game/GameUiView/taskRed"));

        OpenTasks();
        float coins = MoneyModel.Instance.Coin;
        Row("level1").onGetBtnClick();
        Engine.Run(3);
        // Claiming level1 pays 600 once the coins have flown, marks the task 2, hides its row and
        // sends status 2 to the server.
        Assert.Equal(coins + 600, MoneyModel.Instance.Coin);
        Assert.Equal(2, task.Status);
        Assert.False(Row("level1").gameObject.activeSelf);
        Assert.Equal("2", ServerEntry("api/getDayTaskList", null, "id", task.Id.ToString())["status"].ToString());
        Game.Call(View, "OnCloseBtnClick");
        Assert.False(Shown("game/GameUiView/taskRed"));
    }

    [Fact]
    public void ClaimedPiecesAdvanceTheBossAndAtTenUnlockIt()
    {
        Game.Home();
        WinTaskModel.Instance.getTaskDataByTag("ad1").Status = 1;
        WinTaskModel.Instance.getTaskDataByTag("ad3").Status = 1;
        var boss = GameData.Instance.BossData["5006"];
        // The boss starts at 6 pieces; ad1 adds one and ad3 adds three, reaching 10, which unlocks
        // it.
        boss.Lock_prog = 6;
        boss.Is_lock = false;
        // The server's count is read first so it can be checked to rise by the same 4.
        int server = (int)ServerEntry("bflbh/getBossList", "boss_data", "id", "5006")["lock_prog"];
        OpenTasks();

        Row("ad1").onGetBtnClick();
        Engine.Run(0.5f);
        Assert.Equal(7, boss.Lock_prog);
        Assert.Equal("巨神兵拼图X1", Game.Text("game/PopupView/parent/WinGetMonsterDebris(Clone)/rewardText"));
        // The first claim shows the pieces popup, which is closed before the next claim.
        Game.Call("game/PopupView/parent/WinGetMonsterDebris(Clone)", "OnCloseBtnClick");

        Row("ad3").onGetBtnClick();
        Engine.Run(0.5f);
        Assert.Equal(10, boss.Lock_prog);
        Assert.True(boss.Is_lock);
        Assert.Equal("远古巨神兵", Game.Text("game/PopupView/parent/WinGetMonsterView(Clone)/nameText"));
        var reply = ServerEntry("bflbh/getBossList", "boss_data", "id", "5006");
        Assert.Equal(server + 4, (int)reply["lock_prog"]);
        // The server's is_lock becomes 1, matching Is_lock true locally.
        Assert.Equal(1, (int)reply["is_lock"]);
    }

    [Fact]
    public void ATaskCountsUpToItsCountOnly()
    {
        Game.Home();
        var task = WinTaskModel.Instance.getTaskDataByTag("success");
        task.Status = 0;
        // Starting one below Count, two saves must stop at Count and mark the task done.
        task.Passcount = task.Count - 1;
        WinTaskModel.Instance.saveTaskCount("success", true);
        WinTaskModel.Instance.saveTaskCount("success", true);
        Assert.Equal(task.Count, task.Passcount);
        Assert.Equal(1, task.Status);
    }

    [Fact]
    public void SigningAnOrdinaryDayOffersItsCoinsAndMarksTheSlot()
    {
        Game.Home();
        WinSignModel.Instance.winSignData.Day = 1;
        WinSignModel.Instance.winSignData.Data[0].State = "0";
        OpenTasks();
        Assert.Equal("第1天", Game.Text(View + "/signBox/0/dayText"));
        Assert.True(Shown(View + "/signBox/0/bg/today"));

        Game.Call(View, "OnDoSignBtnClick");
        Engine.Run(0.5f);
        // Day one offers 100 per player level plus 100, shown with a times-two option.
        Assert.Equal("X" + (100 * GameData.Instance.PlayerData.Level + 100), Game.Text(Award + "/award_txt"));
        Assert.Equal("X2", Game.Text(Award + "/award_times_txt"));
        // After signing, getSignStatus returns 1, the slot shows its achieved mark instead of
        // today's, and its button is disabled.
        Assert.Equal(1, WinSignModel.Instance.getSignStatus());
        Assert.True(Game.Find(View + "/signBox/0/isAchive").activeSelf);
        Assert.False(Game.Find(View + "/signBox/0/bg/today").activeSelf);
        Assert.False(Game.Find(View + "/signBox/0").GetComponent<Button>().interactable);
        var reply = Ask("api/getSginList");
        // The server's entry for its current day must be in state "1".
        Assert.Equal("1", reply["data"].AsArray().First(e => e["day"].ToString() == reply["day"].ToString())["state"].ToString());
    }

    [Fact]
    public void SigningDaySevenUnlocksItsBoss()
    {
        Game.Home();
        WinSignModel.Instance.winSignData.Day = 7;
        WinSignModel.Instance.winSignData.Data[6].State = "0";
        // Is_lock is set false first so the day-seven sign can be seen to set it; that day shows
        // the monster popup instead of the coin award.
        GameData.Instance.BossData["5005"].Is_lock = false;
        OpenTasks();
        // Day seven uses the separate signItem button rather than a slot in signBox.
        Assert.True(Game.Find(View + "/signItem").GetComponent<Button>().interactable);

        Game.Call(View, "OnDoSignBtnClick");
        Engine.Run(0.5f);
        Assert.False(Shown(Award));
        Assert.Equal("邪恶小魅魔", Game.Text("game/PopupView/parent/WinGetMonsterView(Clone)/nameText"));
        Assert.True(GameData.Instance.BossData["5005"].Is_lock);
        Assert.Equal("1", WinSignModel.Instance.winSignData.Data[6].State);
        Assert.False(Game.Find(View + "/signItem").GetComponent<Button>().interactable);
        Assert.Equal(1, (int)ServerEntry("bflbh/getBossList", "boss_data", "id", "5005")["is_lock"]);
    }

    [Fact]
    public void ADaySignedAlreadyOffersNothing()
    {
        Game.Home();
        WinSignModel.Instance.winSignData.Day = 1;
        WinSignModel.Instance.winSignData.Data[0].State = "1";
        OpenTasks();
        // A day already in state "1" has its slot disabled, and the sign call shows no award.
        Assert.False(Game.Find(View + "/signBox/0").GetComponent<Button>().interactable);
        Game.Call(View, "OnDoSignBtnClick");
        Engine.Run(0.5f);
        Assert.False(Shown(Award));
    }

    [Fact]
    public void TheAwardPaysItsAmountDirectlyAndShowsCloseAfterThreeSeconds()
    {
        Game.Home();
        float coins = MoneyModel.Instance.Coin;
        // The award is opened directly with an amount of 300 and the sign coin type as its
        // arguments.
        PopupController.Instance.showWindowByName("WinAward", new object[] { 300, (int)GetCoinType.sign });
        Engine.Run(2.5f);
        // The close button is still hidden at 2.5 and shows by 3.5.
        Assert.False(Game.Find(Award + "/closeBtn").activeSelf);
        Engine.Run(1);
        Assert.True(Game.Find(Award + "/closeBtn").activeSelf);
        // The direct claim pays the amount once, and the popup closes after the coins fly.
        Game.Call(Award, "DirectGetAward");
        Engine.Run(3);
        Assert.False(Shown(Award));
        Assert.Equal(coins + 300, MoneyModel.Instance.Coin);
    }

    [Fact]
    public void TheAwardPaysItsAmountTimesTheMultiplierForAnAd()
    {
        Game.Home();
        var ad = WinTaskModel.Instance.getTaskDataByTag("ad2");
        // ad2 is reset so its count can be seen to rise to 1 from this single ad claim.
        ad.Status = 0;
        ad.Passcount = 0;
        float coins = MoneyModel.Instance.Coin;
        PopupController.Instance.showWindowByName("WinAward", new object[] { 300, (int)GetCoinType.sign });
        Game.Call(Award, "AdGetAward");
        Engine.Run(3);
        // The ad claim pays twice the 300.
        Assert.Equal(coins + 600, MoneyModel.Instance.Coin);
        Assert.Equal(1, ad.Passcount);
    }
}
