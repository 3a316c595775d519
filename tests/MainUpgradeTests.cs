/*
 * Drives the three main-screen upgrade boxes through UI calls and checks that the player data, the
 * coin balance, the labels and the local test server agree afterwards. SetUp returns to the home
 * screen, puts all three tracks at one level, rebuilds soldiers and fort for that level's advance
 * tier, sets the coins and refreshes the boxes, so each test calls it before anything else.
 * ServerField reads one field of getUserInfo from the test server, so the server side of an
 * upgrade is checked apart from the local state.
 */
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>The three upgrade boxes of the main screen: tower (0), barracks (1) and castle (2).</summary>
public class MainUpgradeTests
{
    static readonly HttpClient http = new HttpClient();

    /// <summary>
    /// Blocks on the HTTP reply and casts the field to double, so it suits numeric fields only.
    /// </summary>
    static double ServerField(string key) =>
        (double)JsonNode.Parse(http.GetStringAsync($"http://127.0.0.1:{Game.Server.Port}/api/getUserInfo").Result)["data"][key];

    /// <summary>
    /// Box i is the child up_box_list{i} of MainUpView, and lab names one label inside it, such as
    /// money_lab or lv_lab.
    /// </summary>
    static string Box(int i, string lab) => Game.Text($"game/MainUpView/up_box_list{i}/{lab}");

    static void SetUp(int lv, float coin)
    {
        Game.Home();
        var p = GameData.Instance.PlayerData;
        p.Ink_lv = p.Soldiers_lv = p.Castle_lv = lv;
        // The advance tier is derived from the level by GetAdvanceLv, so the three advance fields
        // match the levels just set; initSoldier and initFort then rebuild the scene for those
        // tiers.
        p.Ink_advace_lv = p.Soldies_advace_lv = p.Castle_advace_lv = GameData.Instance.GetAdvanceLv(lv);
        BuildControl.Instance.initSoldier(p.Soldies_advace_lv);
        BuildControl.Instance.initFort(p.Castle_advace_lv);
        MoneyModel.Instance.Coin = coin;
        // Called after the levels and coins are set, so the boxes are refreshed from them before
        // the tests read labels or click types.
        MainUpController.Instance.checkUpDate();
    }

    [Fact]
    public void EachBoxUpgradesForTheCostShownAndRebuildsAtAnAdvance()
    {
        SetUp(4, 10000);
        var p = GameData.Instance.PlayerData;
        string[] keys = { "ink_lv", "solder_lv", "castle_lv" };
        for (int i = 0; i < 3; i++)
        {
            // The cost label ends in a currency sign, which is trimmed before parsing; from level
            // 4 every box shows 449, and at level 5 it reads 626.
            int cost = int.Parse(Box(i, "money_lab").TrimEnd('币'));
            Assert.Equal(449, cost);
            float coin = MoneyModel.Instance.Coin;
            // Server values are read before the click so the later wait can compare against one
            // level more and the cost less.
            double serverLv = ServerField(keys[i]), serverCoin = ServerField("coin");
            // The first soldier and the fort are held before the click; a rebuild destroys them,
            // and Unity's overloaded equality then makes the old reference compare equal to null.
            var soldier = Game.Find("game/BuildView/bowmanBoxParent").transform.GetChild(0).gameObject;
            var fort = Game.Find("game/BuildView/mainSelfFortParent/fort");

            // Box i is clicked through UpClick1, UpClick2 or UpClick3, numbered from one.
            Game.Call("game/MainUpView", "UpClick" + (i + 1));

            Assert.Equal(5, new[] { p.Ink_lv, p.Soldiers_lv, p.Castle_lv }[i]);
            Assert.Equal(coin - cost, MoneyModel.Instance.Coin);
            Assert.Equal((coin - cost).ToString(), Game.Text("game/MoneyView/main_money_lab"));
            // The tower label shows only the level; the other two add a second number after a
            // slash.
            Assert.Equal(i == 0 ? "Lv:5" : "Lv:5/30", Box(i, "lv_lab"));
            Assert.Equal("626币", Box(i, "money_lab"));
            // the barracks rebuilds the soldiers, the castle the fort, at the advance from level 5
            Assert.Equal(i == 1, soldier == null);
            Assert.Equal(i == 2, fort == null);
            // Polls until the server shows the level one higher and the coins lower by the cost,
            // within a limit of 5.
            Game.RunUntil(() => ServerField(keys[i]) == serverLv + 1 && ServerField("coin") == serverCoin - cost, 5);
        }
    }

    [Fact]
    public void WithTooFewCoinsTheVideoUpgradesForFree()
    {
        // Ten coins cannot pay the level-1 cost, so the tower box turns to its video mode: click
        // type 1 and the ad box shown.
        SetUp(1, 10);
        Assert.Equal(1, MainUpModel.Instance.Click_type[0]);
        Assert.True(Game.Find("game/MainUpView/up_box_list0/adBox").activeSelf);

        // off Android the video is granted at once, and each video lets the next one play
        Game.Call("game/MainUpView", "UpClick1");
        Game.Call("game/MainUpView", "UpClick1");

        Assert.Equal(3, GameData.Instance.PlayerData.Ink_lv);
        // Two videos raise the tower from 1 to 3 while the coins stay at 10.
        Assert.Equal(10, MoneyModel.Instance.Coin);
        Assert.Equal("Lv:3", Box(0, "lv_lab"));
    }

    [Fact]
    public void AtTheTopLevelNothingChanges()
    {
        // At level 900 the castle box shows MAX, and a billion coins rules out lack of money as
        // the reason nothing changes.
        SetUp(900, 1e9f);
        Assert.Equal("MAX", Box(2, "lv_lab"));

        Game.Call("game/MainUpView", "UpClick3");

        Assert.Equal(900, GameData.Instance.PlayerData.Castle_lv);
        Assert.Equal(1e9f, MoneyModel.Instance.Coin);
        Assert.Equal("MAX", Box(2, "lv_lab"));
    }
}
