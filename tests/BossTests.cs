/*
 * Drives boss cards through the running game. Each test resets every boss's flags with Bosses,
 * opens the boss window with OpenCard and presses its buttons directly. Results are checked in
 * three places: the GameData boss records, the texts and active flags under the window's path, and
 * the local server's replies. The server is polled with Game.RunUntil because its requests land
 * frames later. GameData outlives each test, so tests that deploy a boss put 4000 back.
 */
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Boss cards: WinBossView from the main screen, WinGetMonsterView, the deployed boss in a level.</summary>
public class BossTests
{
    /// <summary>
    /// The window's clone under the popup parent; its cards sit under the content child and are
    /// addressed by index after '#'.
    /// </summary>
    const string View = "game/PopupView/parent/WinBossView(Clone)";

    /// <summary>
    /// GETs from the local server on the port Game.Boot picked and returns the reply's data member.
    /// .Result blocks until the reply arrives, so callers poll it inside RunUntil.
    /// </summary>
    static JsonNode Server(string path) => JsonNode.Parse(new HttpClient().GetStringAsync($"http://127.0.0.1:{Game.Server.Port}/{path}").Result)["data"];

    /// <summary>
    /// Finds the boss by its string id in the server's boss list and checks isGet against 1; First
    /// throws if the id is absent.
    /// </summary>
    static bool ServerGot(string id) => (int)Server("bflbh/getBossList")["boss_data"].AsArray().First(b => (string)b["id"] == id)["isGet"] == 1;

    /// <summary>
    /// BossData is keyed by the id as a string, while BossId_arr and Use_boss_id hold ints, so the
    /// tests pass both forms.
    /// </summary>
    static ServerData.BossData Boss(string id) => GameData.Instance.BossData[id];

    /// <summary>Only 4000 owned and deployed, every other boss locked with no pieces; then the given ones unlocked.</summary>
    static void Bosses(params string[] unlocked)
    {
        // Is_lock true marks a boss the tests treat as unlocked, as the loop over unlocked ids
        // below shows. 4000 gets both flags true; every other boss gets both false.
        foreach (var b in GameData.Instance.BossData.Values)
        {
            b.Is_lock = b.Is_get = b.Id == "4000";
            // Clears pieces left by earlier tests, since GameData lives for the whole process.
            b.Lock_prog = 0;
        }
        // Only Is_lock is set, so these bosses are unlocked but not owned: the claimable state
        // that the claim button and red dot depend on.
        foreach (var id in unlocked) Boss(id).Is_lock = true;
        GameData.Instance.PlayerData.Use_boss_id = 4000;
    }

    /// <summary>
    /// Opens the window from the main UI and selects the card at the id's position in BossId_arr,
    /// so card order follows that array; the returned component lets tests call its buttons
    /// directly.
    /// </summary>
    static WinBossView OpenCard(int id)
    {
        Game.Call("game/GameUiView", "OpenWinBoss");
        Game.Call(View + "/content#" + GameData.Instance.BossId_arr.IndexOf(id), "onBtnClick");
        return Game.Find(View).GetComponent<WinBossView>();
    }

    static bool Active(string path) => Game.Find(path).activeSelf;

    /// <summary>
    /// The tests expect this dot shown while an unlocked boss is left unclaimed, and hidden once it
    /// is claimed.
    /// </summary>
    static bool RedDot => Active("game/GameUiView/bossRed");

    [Fact]
    public void DeployingAnOwnedBossSendsItAndTheArcPlacesIt()
    {
        Game.Home();
        Bosses("5002");
        Boss("5002").Is_get = true;
        var view = OpenCard(5002);
        Assert.Equal("上阵", Game.Text(View + "/monsterBtn2"));
        // The card renders the boss model under the main UI's RenderCamera with a WinBossEffect,
        // whose particle is expected to be playing 0.45 s later.
        var preview = Game.Find("game/GameUiView/RenderCamera/5002(Clone)");
        Assert.NotNull(preview.GetComponent<WinBossEffect>());
        Engine.Run(0.45f);
        Assert.True(preview.GetComponent<WinBossEffect>().particle.isPlaying);

        view.OnGetBtnClick();
        Assert.Equal(5002, GameData.Instance.PlayerData.Use_boss_id);
        Assert.Equal("已上阵", Game.Text(View + "/monsterBtn2"));
        // Waits up to 2 seconds of game time for the deploy request to reach the server's user
        // info.
        Game.RunUntil(() => (int)Server("api/getUserInfo")["use_boss_id"] == 5002, 2);
        view.OnCloseBtnClick();

        GameData.Instance.PlayerData.Level = 5;
        Game.Call("game/GameUiView", "StartClick");
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 10);
        Game.Draw((225, 600), (236, 657), (269, 706), (318, 739), (375, 750), (432, 739), (481, 706), (514, 657), (525, 600));
        // Only the 'all' list and ultraman exist, so the arc stroke placed the deployed boss's
        // role and nothing else.
        Assert.Equal(new[] { "all", "ultraman" }, RoleModel.Instance.Self_role_list.Keys.OrderBy(k => k));
        Assert.True(RoleModel.Instance.Self_role_list["ultraman"].Count > 0);
        GameData.Instance.PlayerData.Use_boss_id = 4000;
        Game.Home();
    }

    [Fact]
    public void AnEvilEyeOfTheSixthTierHasTwiceTheFifthsHealth()
    {
        Game.Home();
        // The tier is raised only while the unit is created; restoring it right after shows the
        // health was fixed at creation.
        int tier = GameData.Instance.PlayerData.Soldies_advace_lv;
        GameData.Instance.PlayerData.Soldies_advace_lv = 6;
        var evil = RoleController.Instance.CreateToatlObj("role_evil", true, Vector3.zero).GetComponent<BaseSoldiers>();
        GameData.Instance.PlayerData.Soldies_advace_lv = tier;
        // 15999 damage leaves the unit alive and one more point kills it, so its health totals
        // exactly 16000.
        evil.BaseBeAtk(15999, 0);
        Assert.True(evil.gameObject.activeSelf);
        evil.BaseBeAtk(1, 0);
        Assert.False(evil.gameObject.activeSelf);
    }

    [Fact]
    public void ClaimingAnUnlockedBossFromWinBossView()
    {
        Game.Home();
        Bosses("5003");
        var view = OpenCard(5003);
        // Unlocked but not owned: the claim button shows and the deploy button stays hidden.
        Assert.True(Active(View + "/monsterBtn1"));
        Assert.False(Active(View + "/monsterBtn2"));

        view.OnGetBtnClick();
        Assert.True(Boss("5003").Is_get);
        Assert.Equal("上阵", Game.Text(View + "/monsterBtn2"));
        Game.RunUntil(() => ServerGot("5003"), 2);
        view.OnCloseBtnClick();
        // With the only unlocked boss claimed, no claimable boss is left and the dot is off.
        Assert.False(RedDot);
    }

    [Fact]
    public void ClaimingFromWinGetMonsterViewAfterTheResultCompletesABoss()
    {
        Game.Home();
        Bosses();
        // 5001 sits at 9 pieces; the level win below is expected to complete it, which unlocks it
        // without owning it.
        Boss("5001").Lock_prog = 9;
        GameData.Instance.PlayerData.Level = 6;
        Game.Call("game/GameUiView", "StartClick");
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 10);
        GameController.Instance.GameWin(); // what the enemy fort's fall calls
        Game.RunUntil(() => Game.Find("game/PopupView/parent/WinGetMonsterView(Clone)")?.activeSelf == true, 5);
        Assert.Equal("深渊巨龙", Game.Text("game/PopupView/parent/WinGetMonsterView(Clone)/nameText"));
        Assert.True(Boss("5001").Is_lock);
        Assert.False(Boss("5001").Is_get);

        // Claiming from this window owns the boss, closes the window and leaves nothing for the
        // red dot.
        Game.Call("game/PopupView/parent/WinGetMonsterView(Clone)", "OnGetBtnClick");
        Assert.True(Boss("5001").Is_get);
        Assert.False(Active("game/PopupView/parent/WinGetMonsterView(Clone)"));
        Assert.False(RedDot);
        Game.RunUntil(() => ServerGot("5001"), 2);
        Game.Home();
    }

    [Fact]
    public void ClosingWinGetMonsterViewLeavesTheBossClaimableWithTheRedDot()
    {
        Game.Home();
        Bosses();
        // Unlocks 5004 before the window opens; closing without claiming leaves it unlocked but
        // not owned, so the dot lights and its card offers the claim button.
        NetController.Instance.UnlockBoss("5004"); // as the level-100 task's reward does
        PopupController.Instance.showWindowByName("WinGetMonsterView", new object[] { 5004 });
        Game.Call("game/PopupView/parent/WinGetMonsterView(Clone)", "OnCloseBtnClick");
        Assert.False(Boss("5004").Is_get);
        Assert.True(RedDot);
        OpenCard(5004);
        Assert.True(Active(View + "/monsterBtn1"));
        Game.Home();
    }

    [Fact]
    public void CardStatesFollowUnlockedOwnedAndDeployed()
    {
        Game.Home();
        Bosses();
        Boss("5005").Is_get = true; // owned but not unlocked still shows locked
        var view = OpenCard(4000);
        Assert.Equal("已上阵", Game.Text(View + "/monsterBtn2"));
        var content = Game.Find(View + "/content").transform;
        // Twelve cards; child 7, locked after Bosses(), has its button disabled.
        Assert.Equal(12, content.childCount);
        Assert.False(content.GetChild(7).GetComponent<UnityEngine.UI.Button>().interactable);

        // The locked card is still selected through its content path, and it shows the unlock
        // condition and the static icon instead of the rendered model.
        Game.Call(View + "/content#" + GameData.Instance.BossId_arr.IndexOf(5005), "onBtnClick");
        Assert.Equal("7日签到解锁", Game.Text(View + "/unlock"));
        Assert.False(Active(View + "/monsterBtn"));
        Assert.True(Active(View + "/mosterIcon"));
        Assert.False(Active(View + "/rawImage"));
        // On a locked card the get button neither changes its flags nor deploys it.
        view.OnGetBtnClick();
        Assert.False(Boss("5005").Is_lock);
        Assert.Equal(4000, GameData.Instance.PlayerData.Use_boss_id);
        Game.Home();
    }

    [Fact]
    public void FirstBossIdIsTheFirstLevelBossStillLockedUnlockingFullOnes()
    {
        Game.Home();
        Bosses();
        Boss("5001").Lock_prog = 10;
        // 5001 has 10 pieces with Is_lock false; the call returns 5002 and leaves 5001 with
        // Is_lock true.
        Assert.Equal(5002, WinResultModel.Instance.GetFirstBossId());
        Assert.True(Boss("5001").Is_lock);
        Bosses("5001", "5002", "5003");
        // With 5001, 5002 and 5003 all marked by Bosses, the result moves on to 5003.
        Assert.Equal(5003, WinResultModel.Instance.GetFirstBossId());
    }
}
