/*
 * Plays levels from the main screen through to the result popup. StartAndPlay sets the player's
 * level, presses start and waits until GameModel's status is 3, past the countdown. Tests then win
 * with strokes or GameController.GameWin, lose by destroying the own fort, or pause. The result
 * window is read through its labels and its buttons are invoked by name. Afterwards coins, the
 * player's level and stars are checked in MoneyModel and GameData. The tests expect status 4 while
 * paused and 5 after going home from the pause.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A level from the main screen: countdown, battle, the result and its buttons.</summary>
public class LevelTests
{
    const string Result = "game/PopupView/parent/WinCommonResult(Clone)";
    const string Pause = "game/PopupView/parent/WinPause(Clone)";

    /// <summary>
    /// Also false when the object is not in the scene at all.
    /// </summary>
    static bool Shown(string path) => Game.Find(path)?.activeInHierarchy == true;
    static GameList<GameObject> Enemies => RoleModel.Instance.Other_role_list["all"];

    static void StartAndPlay(int level)
    {
        Game.Home();
        GameData.Instance.PlayerData.Level = level;
        Game.Call("game/GameUiView", "StartClick");
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 5);
    }

    static void KillAllEnemies()
    {
        // Walks from the end because each death takes an enemy out of this list, which the zero
        // count after a win bears out.
        for (int i = Enemies.Count - 1; i >= 0; i--) Enemies[i].GetComponent<BaseSoldiers>().BaseBeAtk(-1, 1);
    }

    [Fact]
    public void AStrokeOfBowmenWinsALevelAndTheNextLevelButtonPaysAndGoesOn()
    {
        Game.Home();
        GameData.Instance.PlayerData.Level = 5;
        float coins = MoneyModel.Instance.Coin;
        Game.Call("game/GameUiView", "StartClick");
        Engine.Run(0.5f);
        Assert.True(Shown("game/GameUiView/Game_Box"));
        // Half a second after start the countdown reads 3, then 2 and 1 a second apart.
        foreach (var n in new[] { "3", "2", "1" }) { Assert.Equal(n, Game.Text("game/GameUiView/time_lab")); Engine.Run(1); }
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 1);
        Assert.False(Shown("game/GameUiView/time_box"));
        // Every position in EnemyModel's layout is spawned at once, and a level-5 map has no enemy
        // fort.
        Assert.Equal(EnemyModel.Instance.Enemy_pos_arr.Values.Sum(l => l.Count), Enemies.Count);
        Assert.False(FortModel.Instance.GameEnemyFort.activeSelf);

        Game.Draw((175, 667), (275, 667), (375, 667), (475, 667), (575, 667));
        Game.RunUntil(() => Shown("game/EffectView/fireworkLeft"), 60);
        Assert.Equal(0, Enemies.Count);
        Game.RunUntil(() => Shown(Result), 2);
        Assert.Equal("挑战成功", Game.Text(Result + "/titleText"));
        Assert.Equal(6, GameData.Instance.PlayerData.Level);
        Assert.Equal(LevelModel.Instance.Level_star, GameData.Instance.LevelData[5].Star);
        // 50 plus 20 per enemy hit: 12 hits pay 50 + 240 = 290.
        float reward = 50 + 20 * LevelModel.Instance.Atk_enemy_count;
        Assert.Equal(reward + "", Game.Text(Result + "/rewardCountText"));

        Game.Call(Result, "OnNextBtnClick");
        // Next pays the plain reward once and starts level 6 at once; status 2 comes before the
        // countdown ends.
        Assert.Equal(coins + reward, MoneyModel.Instance.Coin);
        Assert.Equal(6, LevelModel.Instance.Level);
        Assert.Equal(2, GameModel.Instance.Game_status);
    }

    [Fact]
    public void TheResultsGetButtonPaysFourfoldOnceThoughTappedAgainWhileTheCoinsFly()
    {
        StartAndPlay(6);
        GameController.Instance.GameWin(); // what the enemy fort's fall calls
        Game.RunUntil(() => Shown(Result), 5);
        // The reward shown is read before the first tap; two taps must add only four times it.
        float coins = MoneyModel.Instance.Coin, reward = float.Parse(Game.Text(Result + "/rewardCountText"));
        Game.Call(Result, "OnGetBtnClick");
        Game.Call(Result, "OnGetBtnClick");
        Game.RunUntil(() => !Shown(Result), 5);
        Assert.Equal(coins + 4 * reward, MoneyModel.Instance.Coin);
    }

    [Fact]
    public void TheOwnFortDownLosesALevelStartedFromTheLevelList()
    {
        Game.Home();
        GameData.Instance.PlayerData.Level = 7;
        Game.Call("game/GameUiView", "OpenWinLevel");
        Engine.Run(0.5f);
        // The player is at level 7 and replays level 6, picked from the list by its row label.
        Game.Find("game/PopupView/parent/WinLevel(Clone)").GetComponentsInChildren<LevelItem>().First(r => r.name_lab.text == "防守日6").OnBtnClick();
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 5);
        Assert.Equal(6, LevelModel.Instance.Level);

        // Damage equal to Fort_blood destroys the own fort in one hit.
        FortModel.Instance.GameSelfFort.GetComponent<FortItem>().BeAttack(FortModel.Instance.Fort_blood);
        Game.RunUntil(() => Shown(Result), 2);
        Assert.Equal("挑战失败", Game.Text(Result + "/titleText"));
        Assert.False(Shown(Result + "/nextLevelBtn"));
        // A loss hides the next level button and leaves the player's level at 7.
        Assert.Equal(7, GameData.Instance.PlayerData.Level);

        Game.Call(Result, "OnHomeBtnClick");
        Assert.True(Shown("game/GameUiView/MainUi"));
    }

    [Fact]
    public void LevelOneRunsTheTutorialAndCountsDownWhenItEnds()
    {
        Game.Home();
        GameData.Instance.PlayerData.Level = 1;
        Game.Call("game/GameUiView", "StartClick");
        Engine.Run(2);
        // Level 1 opens the guide at step 2 and holds back the countdown.
        Assert.Equal(2, GuideController.Instance.GetCurrentId());
        Assert.True(Shown("Canvas/GuideView/guide_box"));
        Assert.False(Shown("game/GameUiView/time_box"));

        // Whatever is drawn, step 2 places spearmen and step 3 bowmen.
        Game.Draw((175, 667), (275, 667), (375, 667), (475, 667), (575, 667));
        Assert.True(RoleModel.Instance.Self_role_list["infantry"].Count > 0);
        Assert.Equal(3, GuideController.Instance.GetCurrentId());
        Game.Draw((375, 867), (375, 767), (375, 667), (375, 567), (375, 467));
        Assert.True(RoleModel.Instance.Self_role_list["bowman"].Count > 0);
        // After step 3 the guide id returns to 0 and its box hides; only then does the countdown
        // run.
        Assert.Equal(0, GuideController.Instance.GetCurrentId());
        Assert.False(Shown("Canvas/GuideView/guide_box"));
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 4);
    }

    [Fact]
    public void PauseFreezesTheBattleUntilResumedRetryRestartsAndHomeStopsTheCountdown()
    {
        StartAndPlay(6);
        Game.Call("game/GameView", "PauseClick");
        Engine.Run(0.5f);
        Assert.True(Shown(Pause));
        Assert.Equal(4, GameModel.Instance.Game_status);
        Assert.Equal(0, Time.timeScale);
        Vector3 at = Enemies[0].transform.position;
        Engine.Run(1);
        // Status 4 and timeScale 0 keep enemies exactly still through a second of frames.
        Assert.Equal(at, Enemies[0].transform.position);

        bool music = AudioModel.Instance.MusicState, sound = AudioModel.Instance.SoundState;
        Game.Call(Pause, "OnMusicBtnClick");
        Game.Call(Pause, "OnSoundBtnClick");
        Assert.Equal(!music, AudioModel.Instance.MusicState);
        Assert.Equal(!sound, AudioModel.Instance.SoundState);
        // Pressed again so music and sound go back to how they were, since AudioModel lives for
        // the whole process.
        Game.Call(Pause, "OnMusicBtnClick");
        Game.Call(Pause, "OnSoundBtnClick");

        Game.Call(Pause, "CloseWin");
        Assert.False(Shown(Pause));
        Assert.Equal(3, GameModel.Instance.Game_status);
        Engine.Run(0.5f);
        Assert.NotEqual(at, Enemies[0].transform.position);

        Game.Call("game/GameView", "PauseClick");
        Engine.Run(0.5f);
        Game.Call(Pause, "OnTryAginBtnClick");
        // Retry starts the countdown over at 3.
        Assert.Equal("3", Game.Text("game/GameUiView/time_lab"));

        Game.Call("game/GameView", "PauseClick");
        Engine.Run(0.5f);
        Game.Call(Pause, "OnGoHomeBtnClick");
        Engine.Run(4);
        Assert.Equal(5, GameModel.Instance.Game_status);
        Assert.True(Shown("game/GameUiView/MainUi"));
    }

    [Fact]
    public void GameWinIsIgnoredWhilePausedAndAfterTheEnd()
    {
        StartAndPlay(6);
        Game.Call("game/GameView", "PauseClick");
        // GameWin during the pause leaves status 4 and opens no result.
        GameController.Instance.GameWin();
        Engine.Run(1.5f);
        Assert.Equal(4, GameModel.Instance.Game_status);
        Assert.False(Shown(Result));
        Game.Call(Pause, "CloseWin");

        GameController.Instance.GameFail();
        // After a loss a later GameWin changes nothing: no fireworks, and the level stays 6.
        GameController.Instance.GameWin();
        Engine.Run(1.5f);
        Assert.Equal("挑战失败", Game.Text(Result + "/titleText"));
        Assert.False(Shown("game/EffectView/fireworkLeft"));
        Assert.Equal(6, GameData.Instance.PlayerData.Level);
    }

    [Fact]
    public void OnATwentiethLevelOnlyTheEnemyFortDownWins()
    {
        StartAndPlay(20);
        Assert.True(FortModel.Instance.GameEnemyFort.activeSelf);
        // Level 20 has an enemy fort; with every enemy dead the level plays on and roles switch to
        // attacking the fort.
        KillAllEnemies();
        Engine.Run(1.5f);
        Assert.Equal(3, GameModel.Instance.Game_status);
        Assert.Equal("Attack_fort", RoleModel.Instance.Attack_type);

        FortModel.Instance.GameEnemyFort.GetComponent<FortItem>().BeAttack(FortModel.Instance.Fort_blood);
        Game.RunUntil(() => Shown(Result), 3);
        Assert.Equal("挑战成功", Game.Text(Result + "/titleText"));
        Assert.Equal(21, GameData.Instance.PlayerData.Level);
    }

    [Fact]
    public void ALostFlagCostsOneStarOnceAndStopsItsSkillBar()
    {
        StartAndPlay(8);
        var flag = FortModel.Instance.GameSelfFortTargetOne;
        flag.GetComponent<FortItem>().BeAttack(1e9f);
        // The flag is taken down with 1e9 damage, then beBaseAtk is called; the level's stars fall
        // to 2.
        FortController.Instance.beBaseAtk(-1, 2);
        Assert.False(flag.activeSelf);
        Assert.Equal(2, LevelModel.Instance.Level_star);
        Assert.False(Shown("game/SkillView/vortex_prog"));
        float vortex = SkillModel.Instance.Vortex_now;
        Engine.Run(1.5f);
        // The lost flag's vortex bar hides and Vortex_now stops charging over 1.5 seconds.
        Assert.Equal(vortex, SkillModel.Instance.Vortex_now);

        KillAllEnemies();
        Game.RunUntil(() => Shown(Result), 3);
        // The win stores the reduced star count for level 8.
        Assert.Equal(2, GameData.Instance.LevelData[8].Star);
    }
}
