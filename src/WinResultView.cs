/*
 * Shows the end-of-battle result popup and settles its coin reward. onShow branches on the game
 * mode. In level mode it reads the win flag from args[0] and fills the title, stars and boss
 * progress; on a first-time win it also saves the level and unlocks the next one. In endless mode
 * it derives the reward from the kill count and shows defence time, kills and a rank percentage.
 * AdGetAward can raise the multiplier that onShow resets, and each exit handler credits
 * award_count times award_mul as the popup closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinResultView : BasePop
{
    public Image title_bg;
    public Text title_txt;
    public GameObject starBox;
    public Text prom_txt;
    public Text award_txt;
    public GameObject award_coin_icon;
    public GameObject award_lock;
    public GameObject next_lv_lock;
    public Button next_lv_btn;
    public Sprite[] star_spr_arr;

    public GameObject LevelBox ;
    public GameObject WujinBox ;

    public Text defence_lab ;
    public Text kill_lab ;
    public Text overstep_lab ;


    bool is_pass ;
    /// <summary>
    /// Base coin reward computed in onShow; it is only shown until an exit handler credits it.
    /// </summary>
    float award_count ;
    /// <summary>
    /// Factor applied to award_count on exit: 1 after onShow, 4 once an ad claim has started.
    /// </summary>
    float award_mul ;
    int award_click_type ;  // 0广告领取  1广告翻倍  2已广告领取
    /// <summary>
    /// Set only for a level-4 win, where the popup sends the player home by itself; it blocks
    /// NextLvClick and TryAgainClick meanwhile.
    /// </summary>
    bool is_lock ;

    public override void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {
        // WinSupportView sets Is_support when it boosts the soldiers. Clearing it here and
        // rebuilding the soldiers at the player's own advance level limits that boost to the
        // battle that just ended.
        if (GameData.Instance.LocalData.Is_support)
        {
            GameData.Instance.LocalData.Is_support = false;
            BuildControl.Instance.initSoldier(GameData.Instance.PlayerData.Soldies_advace_lv);
        }

        LevelBox.SetActive(false);
        WujinBox.SetActive(false);
        next_lv_btn.gameObject.SetActive(false);

        // Reset on every show so an ad multiplier or lock from an earlier showing does not carry
        // over.
        award_mul = 1;
        award_lock.SetActive(false);
        is_lock = false;

       
        if (GameModel.Instance.Game_type == Constants.game_type_pass)  // 副本
        {
            LevelBox.SetActive(true);

            is_pass = (bool)args[0];  // 输赢

            int level = LevelModel.Instance.Level;
            string cur_attack_defense = (level % 20 == 0) ? "进攻日" : "防守日";
            // Levels divisible by 20 start in the "ad double" state (1); all others start in "ad
            // claim" (0). Both states behave the same in AdGetAward.
            award_click_type = (level % 20 == 0) ? 1 : 0;
            // Example: level 5 with Atk_enemy_count 3 gives 10*5 + 4*5*3 = 110 coins.
            award_count = 10 * level + 4 * level * LevelModel.Instance.Atk_enemy_count;  // 奖励金币额
            award_txt.text = $"{award_count}";


            // 处理boss部分
            initMonsterBox(is_pass);
            ShowProg(is_pass);

            if (is_pass)  // 玩家胜利
            {
                PlaySound(true);
                int star = LevelModel.Instance.Level_star;
                InitStarBox(star);

                title_txt.text = $"{cur_attack_defense}  {level}";
                prom_txt.text = $"COMPLETED";
                next_lv_lock.SetActive(false);
                next_lv_btn.gameObject.SetActive(true);
                next_lv_btn.interactable = true;

                // Level 4 locks the next/retry buttons and calls HomeClick after 1.5 seconds,
                // which returns home and credits the reward.
                if (LevelModel.Instance.Level == 4)
                {
                    is_lock = true;
                    Invoke("HomeClick", 1.5f);
                }

                // 保存数据
                // 关卡数据保存
                // 是否闯关成功，则保存关卡数据，并且解锁下一关
                if (GameData.Instance.PlayerData.Level == LevelModel.Instance.Level)
                {
                    // SaveLevel runs before the increment so it receives the number of the level
                    // just beaten.
                    NetController.Instance.SaveLevel(GameData.Instance.PlayerData.Level, star); // 关卡数据保存
                    GameData.Instance.PlayerData.Level += 1;  // 解锁下一关
                    BuildControl.Instance.initMainMap();  // 下一关阵营入口解锁
                }
                if (LevelModel.Instance.Level == 100)
                {
                    WinTaskModel.Instance.saveTaskCount("level2");
                }
                if (LevelModel.Instance.Level ==150)
                {
                    WinTaskModel.Instance.saveTaskCount("level3");
                }
                if (LevelModel.Instance.Level == 200)
                {
                    WinTaskModel.Instance.saveTaskCount("level4");
                }
                // Every win counts one step of the "success" task, sent as a day task; the
                // level2/3/4 tasks above are counted only at levels 100, 150 and 200.
                WinTaskModel.Instance.saveTaskCount("success", true);
            }
            else
            {
                PlaySound(false);

                title_txt.text = $"{cur_attack_defense}  {level}  失败";
                prom_txt.text = $"MAYBE NEXT TIME...";
                InitStarBox(0);
                next_lv_lock.SetActive(true);
                // On a loss the next-level button is reactivated but not clickable, with its lock
                // icon shown.
                next_lv_btn.interactable = false;
            }

        }
        else if (GameModel.Instance.Game_type == Constants.game_type_wujin)  // 无尽
        {
            award_click_type = 0;

            // 数据处理
            int value = (int)Mathf.Ceil(EndlessModel.Instance.Total_des_count / 20f);
            float coin_per_kill = 10 * value;
            award_count = EndlessModel.Instance.Total_des_count * coin_per_kill;
            award_txt.text = $"{award_count}";


            // 界面显示
            WujinBox.SetActive(true);
            title_txt.text = "无限模式";
            prom_txt.text = $"COMPLETED";

            defence_lab.text = $"防卫时间{Mathf.FloorToInt(EndlessModel.Instance.Defense_time)}秒";
            kill_lab.text = $"击杀数 {EndlessModel.Instance.Total_des_count}";
            overstep_lab.text = $"{getOverStepRate(EndlessModel.Instance.Total_des_count)}%";
        }
    }

    // 初始化星星盒子
    void InitStarBox(int star)
    {
        // Fills star slots in child order: the first `star` children get the filled sprite (index
        // 0) and the rest the empty one (index 1). For example, 2 stars on 3 slots leaves the last
        // slot empty, and 0 empties all of them.
        for (int i = 0; i < starBox.transform.childCount; i++)
        {
            Image img = starBox.transform.GetChild(i).GetComponent<Image>();
            if (i < star)  // 有星星显示
            {
                img.sprite = star_spr_arr[0];
            }
            else  // 无星星显示
            {
                img.sprite = star_spr_arr[1];
            }
        }
    }


    /// <summary>
    /// Paired tables for getOverStepRate: a kill count above people_arr[i] and at most
    /// people_arr[i+1] reports percentage_arr[i].
    /// </summary>
    int[] percentage_arr = new int[] { 11, 13, 16, 19, 22, 25, 28, 31, 34, 37, 40, 43, 46, 49, 52, 55, 58, 61, 64, 67, 70, 73, 76, 79, 82, 85, 88, 91, 94, 97, 99 };
    int[] people_arr = new int[] { 100, 150, 200, 225, 250, 260, 270, 280, 290, 310, 350, 450, 500, 550, 600, 625, 650, 675, 700, 750, 800, 850, 1000, 1200, 1400, 1600, 1700, 2500, 3000, 5000 };

    #region 点击事件

    public void AdGetAward()  // 看广告获取金币
    {
        Vector2 screenPos = Util.NodeConvertToScreenPos(award_coin_icon.transform);
        // States 0 and 1 both move to 2 before the coin animation starts, so further taps during
        // or after the animation fall into case 2 and do nothing.
        switch (award_click_type)
        {
            // 先领取原始金币
            case 0:
                award_click_type = 2;
                award_mul = 4f;
                // The flying coins are only visual; the callback updates the shown amount, and the
                // actual credit happens in an exit handler using award_mul.
                MoneyController.Instance.MoneyFlyByCount(10, Vector2.zero, 0, () =>
                {
                    adAwardCallBack();
                }, screenPos);
                break;
            case 1: // 广告翻倍 
                award_mul = 4f;
                award_click_type = 2;
                MoneyController.Instance.MoneyFlyByCount(10, Vector2.zero, 0, () =>
                {
                    adAwardCallBack();
                }, screenPos);
                break;
            case 2:
                break;
            default:
                break;
        }
    }
    void adAwardCallBack()
    {
        award_lock.SetActive(true);
        // Shows the multiplied amount, e.g. 110 * 4 = 440, and raises award_lock.
        award_txt.text = $"{award_count * award_mul}";
    }

    public void NextLvClick()
    {
        // While the level-4 automatic return is pending, this button does nothing.
        if (is_lock)
        {
            return;
        }
        else
        {
            // The popup is hidden before the next level starts. The reward is credited afterwards;
            // in endless mode only the hide and the credit happen.
            PopupController.Instance.hideWindowByName("WinResultView");
            // 进入下一关
            if (GameModel.Instance.Game_type == Constants.game_type_pass)
            {
                GameUiController.Instance.StartGame(LevelModel.Instance.Level + 1);
            }

            MoneyController.Instance.ChangeCoin(award_count * award_mul);
        }

       
    }
    public void TryAgainClick()
    {
        if (is_lock)
        {
            return;
        }
        else
        {
            // Same sequence as NextLvClick, but it restarts the current level instead of the next
            // one.
            PopupController.Instance.hideWindowByName("WinResultView");
            //再次闯关
            if (GameModel.Instance.Game_type == Constants.game_type_pass)
            {
                GameUiController.Instance.StartGame(LevelModel.Instance.Level);
            }

            MoneyController.Instance.ChangeCoin(award_count * award_mul);
        }
    }
    /// <summary>
    /// Has no is_lock check because the level-4 timer calls it while locked.
    /// </summary>
    public void HomeClick()  // 回到主页
    {
        PopupController.Instance.hideWindowByName("WinResultView");
        GameUiController.Instance.BackHome();

        MoneyController.Instance.ChangeCoin(award_count * award_mul);
    }
    #endregion


    #region  无限模式部分
    int getOverStepRate(int empty_count)
    {
        int ret = 0;
        try
        {
            // Counts above 5000 return 99 directly. This also keeps the loop's people_arr[i + 1]
            // read within the 30-entry table, since the && skips that read unless the count
            // exceeds people_arr[i].
            if (empty_count > 5000)
            {
                ret = 99;
                return ret;
            }

            // Zero kills, and any count up to 100 that no range matches, report 0.
            if (empty_count == 0)
            {
                ret = 0;
            }
            else
            {
                // Example: 180 kills fall in (150, 200] at i = 1 and give 13; 4000 kills fall in
                // (3000, 5000] at i = 29 and give 97.
                for (int i = 0; i < percentage_arr.Length - 1; i++)
                {
                    if (empty_count > people_arr[i] && empty_count <= people_arr[i + 1])
                    {
                        ret = percentage_arr[i];
                    }
                }
            }

        }
        catch (System.Exception)
        {
            throw;
        }

        return ret;
    }
    #endregion

    #region 战斗胜负检测,检测玩家的boss进度，检测玩家的积分
    public void initMonsterBox(bool isWin = false)
    {
        int BossId = WinResultModel.Instance.GetFirstBossId();
        int progress = GameData.Instance.BossData[BossId.ToString()].Lock_prog;
    }
    public void ShowProg(bool isWin = false)
    {
        if (isWin)
        {
            //检测boss进度
            //打败boss的时候
            //1.boss所在进度+1,如果进度满了，则显示boss已解锁
            //2.boss未完全解锁则提示xx boss解锁中
            int BossId = WinResultModel.Instance.GetFirstBossId();
            // A win adds one progress point to the first boss from WinResultModel, and its
            // Lock_prog is read back right after the call.
            NetController.Instance.AddBossProg(BossId.ToString(), 1);
            // The reward popup opens only when progress equals exactly 10 after this win.
            if (GameData.Instance.BossData[BossId.ToString()].Lock_prog == 10)
            {
                PopupController.Instance.showWindowByName("WinGetMonsterView", new object[] { BossId});
            }

            
        }
    }
    #endregion

    /// <summary>
    /// Plays the "victory" sound on a win and "fail" otherwise.
    /// </summary>
    public void PlaySound(bool isWin = false)
    {
        if (isWin)
        {
            AudioControl.Instance.PlayOrStopSoundByName("victory");
        }
        else
        {
            AudioControl.Instance.PlayOrStopSoundByName("fail");
        }

    }
}
