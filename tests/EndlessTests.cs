using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndlessTests : System.IDisposable
{
    int[] saved;
    static readonly (float x, float y)[] Spiral = { (395, 667), (398, 680), (392, 696), (375, 707), (352, 707), (329, 694), (315, 667), (317, 634), (338, 603), (375, 587), (418, 592), (456, 620), (475, 667), (467, 720), (432, 765), (375, 787), (312, 777), (260, 734), (235, 667), (248, 594), (298, 534), (375, 507), (458, 523), (525, 580), (555, 667) };

    static T Popup<T>() where T : BasePop => Game.Find("game/PopupView/parent")?.GetComponentInChildren<T>();
    static string RecordKey => "skill_des_count" + NetModel.Instance.Game;
    static GameList<GameObject> Enemies => RoleModel.Instance.Other_role_list["all"];

    // The player's level is set for a test, and the fights rest on a new player's tower, castle and
    // soldiers; all are given back after the test.
    void Home(int lv)
    {
        Game.Home();
        var p = GameData.Instance.PlayerData;
        saved = new[] { p.Level, p.Ink_lv, p.Castle_lv, p.Soldies_advace_lv };
        p.Level = lv;
        p.Ink_lv = p.Castle_lv = p.Soldies_advace_lv = 1;
    }

    public void Dispose()
    {
        var p = GameData.Instance?.PlayerData;
        if (saved != null) (p.Level, p.Ink_lv, p.Castle_lv, p.Soldies_advace_lv) = (saved[0], saved[1], saved[2], saved[3]);
    }

    void Start(int record)
    {
        Home(25);
        PlayerPrefs.SetString(RecordKey, record.ToString());
        EndlessModel.Instance.Record_des_count = record;
        // As after a fresh start: no level has set the enemies' attack mode and no soldier was drawn.
        EnemyModel.Instance.Attack_type = null;
        Game.Call("game/GameUiView", "EndlessClick");
    }

    [Fact]
    public void BelowLevel21EndlessOnlyShowsTheTip()
    {
        Home(20);
        Game.Call("game/GameUiView", "EndlessClick");
        Engine.Run(0.5f);
        Assert.Contains("20关后开启", Game.Find("game/GameUiView/TipBox").GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.True(Game.Find("game/GameUiView/MainUi").activeSelf);
        Assert.False(EndlessModel.Instance.Is_begin);
        Assert.NotEqual(2, GameModel.Instance.Game_status);
    }

    [Fact]
    public void ARunSpawnsWavesPausesForTheVideoAndEndsWithANewRecord()
    {
        Start(0);
        Assert.Equal("3", Game.Text("game/GameUiView/time_lab"));
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 4);
        // A vortex cast ahead of wave 1, and a row of bowmen.
        Game.Draw(Spiral.Select(p => (p.x / 2 + 37.5f, p.y / 2 + 533.5f)).ToArray());
        Game.Draw((175, 567), (275, 567), (375, 567), (475, 567), (575, 567));
        Game.RunUntil(() => EndlessModel.Instance.Wave_count == 3, 20);
        Assert.True(EndlessModel.Instance.Skill_des_count > 0);
        Assert.Equal(EndlessModel.Instance.Total_des_count + "击杀", Game.Text("game/EndlessView/kill_lab"));

        Game.Draw((175, 567), (275, 567), (375, 567), (475, 567), (575, 567));
        Game.RunUntil(() => EndlessModel.Instance.Wave_count == 9, 60);
        Game.Draw((175, 567), (275, 567), (375, 567), (475, 567), (575, 567));
        // After two minutes of play the game stops for a video; closing the pause plays on.
        Game.RunUntil(() => Time.timeScale == 0, 125);
        Assert.NotNull(Popup<WinPause>());
        Assert.False(EndlessModel.Instance.Is_begin);
        Game.Call("game/PopupView/parent/WinPause(Clone)", "CloseWin");
        Assert.True(EndlessModel.Instance.Is_begin);
        Assert.Equal(1, Time.timeScale);

        Game.RunUntil(() => Popup<WinEndLessResult>() != null, 180);
        var m = EndlessModel.Instance;
        var r = Popup<WinEndLessResult>();
        Assert.Equal($"击倒地方:{m.Total_des_count}名", r.enemyCountText.text);
        Assert.Equal($"坚守阵地:{Mathf.FloorToInt(m.Defense_time)}秒", r.stayTimeText.text);
        Assert.Equal("使用技能:1次", r.useSkillText.text);
        Assert.Equal($"技能击杀:{m.Skill_des_count}名", r.skillDefeatText.text);
        Assert.True(r.recond.activeSelf);
        Assert.Equal(m.Total_des_count.ToString(), PlayerPrefs.GetString(RecordKey));
    }

    [Theory]
    [InlineData("OnGetBtnClick", 4)]
    [InlineData("OnCloseBtnClick", 1)]
    public void TheResultPaysItsRewardAndGoesHome(string button, int times)
    {
        Start(1000);
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 4);
        EndlessModel.Instance.Total_des_count = 45; // 45 kills pay 45 * 30: 2.25 twenties, rounded up
        Game.RunUntil(() => Popup<WinEndLessResult>() != null, 90);
        Assert.Equal("1350", Popup<WinEndLessResult>().rewardCountText.text);
        float coins = MoneyModel.Instance.Coin;
        Game.Call("game/PopupView/parent/WinEndLessResult(Clone)", button);
        Game.Call("game/PopupView/parent/WinEndLessResult(Clone)", button); // again while the coins fly: paid once
        Game.RunUntil(() => Popup<WinEndLessResult>() == null, 5);
        Assert.Equal(coins + 1350 * times, MoneyModel.Instance.Coin);
        Assert.True(Game.Find("game/GameUiView/MainUi").activeSelf);
    }

    [Fact]
    public void ARecordNotBeatenIsKept()
    {
        Start(1000);
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 4);
        EndlessModel.Instance.Total_des_count = 1000; // as many kills as the record: not beaten
        Game.RunUntil(() => Popup<WinEndLessResult>() != null, 90);
        Assert.False(Popup<WinEndLessResult>().recond.activeSelf);
        Assert.Equal("1000", PlayerPrefs.GetString(RecordKey));
        Assert.Equal(1000, EndlessModel.Instance.Record_des_count);
    }

    [Fact]
    public void TheWaitBetweenWavesGoesByTheWaveNumber()
    {
        Start(0);
        Assert.Equal(8, EndlessModel.Instance.Next_create_time);
        // Wave 1 waits out the countdown beyond the far edge of the screen (z 12), then marches in.
        Engine.Run(3);
        Assert.All(Enumerable.Range(0, Enemies.Count), i => Assert.True(Enemies[i].transform.position.z > 12));
        Engine.Run(4.9f);
        Assert.Equal(1, EndlessModel.Instance.Wave_count);
        Engine.Run(0.2f);
        Assert.Equal(2, EndlessModel.Instance.Wave_count);
        int before = Enemies.Count;
        // As the game master's wave button does: the next wave is the one after the count.
        EndlessModel.Instance.Wave_count = 9;
        EndlessController.Instance.NextWave();
        Assert.Equal(before + 3, Enemies.Count);
        Assert.Equal(10, EndlessModel.Instance.Next_create_time);
        Engine.Run(9.9f);
        Assert.Equal(10, EndlessModel.Instance.Wave_count);
        Engine.Run(0.2f);
        Assert.Equal(11, EndlessModel.Instance.Wave_count);
        EndlessModel.Instance.Wave_count = 29;
        EndlessController.Instance.NextWave();
        Assert.Equal(5, EndlessModel.Instance.Next_create_time);
        // Past the last wave file the last wave comes again.
        EndlessModel.Instance.Wave_count = GameData.Instance.WaveMaxCount;
        EndlessController.Instance.NextWave();
        Assert.Equal(GameData.Instance.WaveMaxCount, EndlessModel.Instance.Wave_count);
    }
}
