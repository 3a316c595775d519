/*
 * Every test starts from Game.Home and drives windows by name through Game.Call on the popup
 * parent, where each opened window appears as a clone of its prefab. Win fetches a window's
 * component through PopupController.postMethode, and NoPopup checks that no active BasePop is left
 * under the parent, which is how the tests detect a window closing. Offline tests fake the
 * last-seen time in PlayerPrefs and rerun CheckOffline. Several tests change shared singletons
 * such as the player level, the audio states, the support flag or the prefs file, and restore the
 * parts later tests rely on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Offline earnings, the level list, support, teaching videos, settings and the game-master panel.</summary>
public class SideWindowsTests
{
    /// <summary>
    /// Opened windows sit under this parent, named after their prefab with a (Clone) suffix, which
    /// Click appends.
    /// </summary>
    const string Pop = "game/PopupView/parent/";
    static PlayerData Player => GameData.Instance.PlayerData;

    static void MainScreen(string method) => Game.Call("game/GameUiView", method);

    static void Click(string win, string method) => Game.Call(Pop + win + "(Clone)", method);

    /// <summary>
    /// Tests read the returned component both to inspect its fields and to check activeSelf after a
    /// window closes.
    /// </summary>
    static T Win<T>(string name) where T : Component => PopupController.Instance.postMethode<T>(name);

    /// <summary>
    /// GetComponentsInChildren without includeInactive counts only active objects, so a deactivated
    /// window also counts as closed.
    /// </summary>
    static bool NoPopup() => Game.Find("game/PopupView/parent").GetComponentsInChildren<BasePop>().Length == 0;

    /// <summary>Away for the given seconds, then CheckOffline as the next start runs it: the window, or null.</summary>
    static WinOfflineView Away(long seconds)
    {
        // The server clock ticks on a timer thread: start right after a tick, so it holds still here.
        long tick = TimeController.Instance.Server_time;
        while (TimeController.Instance.Server_time == tick) System.Threading.Thread.Sleep(1);
        // The offline key holds the last-seen server time in seconds as a string; writing now
        // minus seconds makes CheckOffline see exactly that absence.
        PlayerPrefs.SetString("offline", (TimeController.Instance.Server_time - seconds).ToString());
        TimeController.Instance.CheckOffline();
        // Gives the window 0.3 of engine time to open before it is read.
        Engine.Run(0.3f);
        var win = Win<WinOfflineView>("WinOfflineView");
        // A window that exists but stays inactive means no offline payout was offered, returned as
        // null.
        return win.gameObject.activeSelf ? win : null;
    }

    /// <summary>Two clicks while the coins fly: one payout.</summary>
    static void Claim(string button)
    {
        // The second click lands while the first payout's coins are still flying; the tests expect
        // it to add nothing.
        Click("WinOfflineView", button);
        Click("WinOfflineView", button);
        Game.RunUntil(NoPopup, 5);
    }

    [Fact]
    public void PauseKeepsServerTimeAndNextStartPaysOfflineCoinsOnce()
    {
        Game.Home();
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), server = TimeController.Instance.Server_time;
        // The server time must lie within five of the wall clock in Unix seconds.
        Assert.InRange(server, now - 5, now + 5);
        Engine.ApplicationPause(true);
        Engine.ApplicationPause(false);
        // Pausing stores the server time under offline; the stored value may be up to two ahead of
        // the earlier read as the clock ticks on.
        Assert.InRange(long.Parse(PlayerPrefs.GetString("offline")), server, server + 2);

        Player.Level = 20;
        MoneyModel.Instance.Coin = 1000;
        // At level 20, two hours away are offered as 3120 coins, and one claim adds exactly that
        // to the 1000 set before.
        Assert.Equal("X3120", Away(7200).count.text);
        Claim("OnGetBtnClick");
        Assert.Equal(1000 + 3120, MoneyModel.Instance.Coin);
    }

    [Fact]
    public void OfflinePaysPastTenMinutesCappedAndFivefold()
    {
        Game.Home();
        Player.Level = 20;
        // An absence of 600 seconds offers nothing, so a payout needs more than ten minutes away.
        Assert.Null(Away(600));
        MoneyModel.Instance.Coin = 0;
        // A million seconds away is offered as 149760, and the double button then pays five times
        // that, starting from zero coins.
        Assert.Equal("X149760", Away(1000000).count.text);
        Claim("OnDoubleGetBtnClick");
        Assert.Equal(149760 * 5, MoneyModel.Instance.Coin);
    }

    [Fact]
    public void LevelListShowsLevelsToThePlayersWithStarsAndReplaysARow()
    {
        Game.Home();
        Player.Level = 25;
        GameData.Instance.LevelData[3].Star = 2;
        GameData.Instance.LevelData[25].Star = 3;
        MainScreen("OpenWinLevel");
        LevelItem[] rows = Win<WinLevel>("WinLevel").content.GetComponentsInChildren<LevelItem>();
        // At player level 25 the list holds 25 rows, and at level 5 it holds 5, one per level
        // reached.
        Assert.Equal(25, rows.Length);
        // rows[19] is level 20, so rows[k] is level k+1; level 20 carries a red BOSS line under
        // its name in rich-text markup.
        Assert.Equal("防守日20\n<color=#FF0000>BOSS</color>", rows[19].name_lab.text);
        Sprite Star(LevelItem row) => row.starBox.GetChild(0).GetComponent<Image>().sprite;
        // The stars set on LevelData[3] and LevelData[25] are checked on rows[2] and rows[24], and
        // the two counts pick different sprites from img_Arr.
        Assert.Equal(rows[2].img_Arr[0], Star(rows[2]));
        Assert.Equal(rows[24].img_Arr[1], Star(rows[24]));

        rows[9].OnBtnClick();
        Assert.True(NoPopup());
        // Clicking rows[9] closes the list and starts level 10 with game status 2.
        Assert.Equal((10, 2), (LevelModel.Instance.Level, GameModel.Instance.Game_status));

        Game.Home();
        Player.Level = 5;
        MainScreen("OpenWinLevel");
        Assert.Equal(5, Win<WinLevel>("WinLevel").content.GetComponentsInChildren<LevelItem>().Length);
        Game.Home();
    }

    [Fact]
    public void SupportGivesNextLevelsSoldiersTheSupportTier()
    {
        Game.Home();
        // Support starts off and the soldier tier is 1, so the SoldierIndex of 4 after use comes
        // from the support, not from the player's tier.
        GameData.Instance.LocalData.Is_support = false;
        Player.Level = 10;
        Player.Soldies_advace_lv = 1;
        MainScreen("OpenWinSupport");
        Click("WinSupportView", "OnUseBtnClick");
        Assert.True(NoPopup());
        Assert.True(GameData.Instance.LocalData.Is_support);
        Assert.Equal(4, BuildModel.Instance.SoldierIndex);

        MainScreen("StartClick");
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 6);
        // Draws fifteen points along y 300, from x 200 in steps of 25; at least one BowmanItem4
        // must then appear in the listing from Example.Show.
        Game.Draw(Enumerable.Range(0, 15).Select(i => (200f + i * 25, 300f)).ToArray());
        Assert.Contains(Example.Show(), l => l.StartsWith("game/RoleView/BowmanBox/BowmanItem4 "));

        // Support and the soldier tier are reset so later tests build tier-1 soldiers again.
        GameData.Instance.LocalData.Is_support = false;
        BuildControl.Instance.initSoldier(1);
        Game.Home();
    }

    [Fact]
    public void TeachVideosShowSixTitledClipsAndCloseBack()
    {
        Game.Home();
        MainScreen("OpenWinGuide");
        var items = Win<WinTeachView>("WinTeachView").content.GetComponentsInChildren<WinTeachItem>();
        // Item titles must match TitleArray in order, and every item needs a clip assigned.
        Assert.Equal(WinTeachModel.Instance.TitleArray, items.Select(i => i.title.text));
        Assert.All(items, i => Assert.NotNull(i.videoPlayer.clip));
        Click("WinTeachView", "OnCloseBtnClick");
        Assert.True(NoPopup());

        Player.Level = 10;
        MainScreen("StartClick");
        Game.RunUntil(() => GameModel.Instance.Game_status == 3, 6);
        Game.Call("game/GameView", "PauseClick");
        Engine.Run(0.5f);
        // Pausing in battle sets timeScale to 0; opening the teaching window from the pause menu
        // and closing it must restore 1 and leave status 3.
        Assert.Equal(0, Time.timeScale);
        Click("WinPause", "OnTeachBtnClick");
        Click("WinTeachView", "OnCloseBtnClick");
        Assert.True(NoPopup());
        Assert.Equal((1f, 3), (Time.timeScale, GameModel.Instance.Game_status));
        Game.Home();
    }

    [Fact]
    public void SettingsFlipShowAndKeepMusicAndSound()
    {
        Game.Home();
        AudioModel.Instance.MusicState = true;
        AudioModel.Instance.SoundState = true;
        var music = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        var sound = GameObject.Find("AudioView").transform.GetChild(0).GetComponent<AudioSource>();
        MainScreen("OpenSetWindow");
        var set = Win<WinPause>("WinPause");
        // Opened from the main screen, WinPause shows its close button and hides its main-menu
        // button.
        Assert.True(set.closeBtn.activeSelf && !set.mainBtn.activeSelf);
        Assert.True(music.isPlaying);

        Click("WinPause", "OnMusicBtnClick");
        Click("WinPause", "OnSoundBtnClick");
        Assert.Equal(("关闭", "关闭"), (set.musicText.text, set.soundText.text));
        Assert.Equal(set.imgArr[1], set.soundImage.sprite);
        Assert.False(music.isPlaying);
        PlayerPrefs.Reload();
        // After Reload both states read back as 0, so the clicks must have stored them, keyed by
        // the game from NetModel.
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("musicState" + NetModel.Instance.Game), PlayerPrefs.GetInt("soundState" + NetModel.Instance.Game)));
        // The clip is cleared so the check after closing can tell whether a close sound played:
        // with sound off it stays null, with sound on it becomes WinClose.
        sound.clip = null;
        Click("WinPause", "CloseWin");
        Assert.Null(sound.clip);

        MainScreen("OpenSetWindow");
        Click("WinPause", "OnMusicBtnClick");
        Click("WinPause", "OnSoundBtnClick");
        Assert.Equal(("开启", "开启"), (set.musicText.text, set.soundText.text));
        // Turning music back on must restart the camera's source, looping.
        Assert.True(music.isPlaying && music.loop);
        Click("WinPause", "CloseWin");
        Assert.Equal("WinClose", sound.clip.name);
    }

    /// <summary>The server's switch list as GetSwitcherList hands it to GameMasterModel.</summary>
    static void Switch(string status)
    {
        // One gameMaster entry replaces the whole list, so any other switches are dropped; status
        // "1" opens the entry and "0" closes it.
        GameMasterModel.Instance.GameMasterData.Data = new List<GameMasterList> { new GameMasterList { Code = "gameMaster", Status = status } };
        GameMasterModel.Instance.getSwitcherStatus();
    }

    static void Taps(int n)
    {
        // Taps on the first hidden button followed by one on the second form the unlock gesture.
        for (int i = 0; i < n; i++) Game.Call("GameMasterView", "OnGame1Click");
        Game.Call("GameMasterView", "OnGame2Click");
    }

    [Fact]
    public void GameMasterPanelNeedsServerSwitchAndButtonsWork()
    {
        Game.Home();
        GameObject entry = GameObject.Find("GameMasterView").GetComponent<GameMasterView>().gameMaster;
        Assert.False(GameData.Instance.LocalData.GameMaster);
        // With the switch off, even five taps leave the entry hidden; once it is on, four do not
        // open it and a fifth does.
        Taps(5);
        Assert.False(entry.activeSelf);
        Switch("1");
        Engine.Run(2.1f);
        Taps(4);
        Assert.False(entry.activeSelf);
        Taps(1);
        Assert.True(entry.activeSelf);

        var gm = Win<WinGameMaster>("WinGameMaster");
        void Btn(string name)
        {
            // Each button is pressed from a freshly opened window and must close it.
            MainScreen("OpenGameMaster");
            Click("WinGameMaster", name);
            Assert.False(gm.gameObject.activeSelf);
        }
        var levels = (Player.Ink_lv, Player.Soldiers_lv, Player.Castle_lv);
        bool android = AdControl.Instance.realAndroid;
        // Btn1 flips realAndroid, so the second press puts the ad mode back.
        Btn("Btn1");
        Assert.NotEqual(android, AdControl.Instance.realAndroid);
        Btn("Btn1");
        Btn("Btn2");
        // Btn2 marks every boss in BossId_arr as got and unlocked.
        Assert.All(GameData.Instance.BossId_arr.Select(id => GameData.Instance.BossData[id.ToString()]), b => Assert.True(b.Is_get && b.Is_lock));
        Btn("Btn3");
        // Btn3 sets all three tracks to 600; the tuple assignment that follows puts the saved
        // levels back.
        Assert.Equal((600, 600, 600), (Player.Ink_lv, Player.Soldiers_lv, Player.Castle_lv));
        (Player.Ink_lv, Player.Soldiers_lv, Player.Castle_lv) = levels;
        Btn("Btn4");
        // Btn4 moves the sign-in to day 7 with the first six days in state 1.
        Assert.Equal(7, WinSignModel.Instance.winSignData.Day);
        Assert.All(WinSignModel.Instance.winSignData.Data.Take(6), d => Assert.Equal("1", d.State));
        MoneyModel.Instance.Coin = 0;
        Btn("Btn5");
        Assert.Equal(10000, MoneyModel.Instance.Coin);
        // Btn6 removes the token from the prefs, so the prefs file is kept first and written back
        // and reloaded afterwards.
        string kept = File.ReadAllText(Game.PrefsFile);
        Btn("Btn6");
        Assert.False(PlayerPrefs.HasKey("token"));
        File.WriteAllText(Game.PrefsFile, kept);
        PlayerPrefs.Reload();

        gm.input1.text = "7";
        Btn("Btn7");
        // Btn7 starts the level typed in input1.
        Assert.Equal((7, 2), (LevelModel.Instance.Level, GameModel.Instance.Game_status));
        Game.Home();
        Player.Level = 21;
        MainScreen("EndlessClick");
        Game.RunUntil(() => EndlessModel.Instance.Is_begin, 6);
        gm.input2.text = "30";
        Btn("Btn8");
        // In an endless run, Btn8 with input2 at 30 sets the wave count to 31.
        Assert.Equal(31, EndlessModel.Instance.Wave_count);

        // Closing the switch keeps the entry off for the other tests.
        Switch("0");
        Game.Home();
    }
}
