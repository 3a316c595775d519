/*
 * Shows the result of a normal level as a popup. onShow reads the win flag from args[0] and then
 * runs these steps in order: it counts toward an interstitial ad, sends early-level analytics,
 * saves progress, computes the coin reward, fills the texts and stars, and runs the boss-piece
 * step. The reward paid is rewardCount × award_mul, and it is paid by whichever of the next,
 * claim, close or home paths runs; the claim path sets award_mul and then goes through
 * OnCloseBtnClick. On a win, the boss chosen by WinResultModel gains one piece, shown by a tweened
 * icon, and at ten pieces that boss is unlocked and a second window opens. The close button
 * appears only through a three-second timer and is made non-interactable while coins fly.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WinCommonResult:BasePop
{
    /// <summary>
    /// Index 0 is the sprite of an earned star and index 1 that of an unearned one, as InitStarBox
    /// uses them.
    /// </summary>
    public Sprite[] starArr;
    /// <summary>
    /// Index 0 is the title background on a win, index 1 on a loss.
    /// </summary>
    public Sprite[] titleArr;
    public GameObject starParent;
    public Image titleBg;
    public Text titleText;
    public Text levelText;
    public Text rewardCountText;
    public GameObject nextLevelBtn;
    public GameObject award_coin_icon;
    public GameObject btnBox1;
    public GameObject btnBox2;
    public GameObject btnParent;
    public GameObject closeBtn;
    public GameObject iconParent;
    public GameObject drag;
    /// <summary>
    /// icon1 to icon10 give the sprites of icon children 0 to 9 in initMonsetBox, each indexed by
    /// GetIconIndex, so each array needs at least three entries when boss 5003 is chosen.
    /// </summary>
    public Sprite[]icon1;
    public Sprite[]icon2;
    public Sprite[]icon3;
    public Sprite[]icon4;
    public Sprite[]icon5;
    public Sprite[]icon6;
    public Sprite[]icon7;
    public Sprite[]icon8;
    public Sprite[]icon9;
    public Sprite[]icon10;
    int iconIndex;

    /// <summary>
    /// 0正常1胜利奖励转菜，2boss胜利奖励
    /// </summary>
    private int state;

    private bool isWin;

    /// <summary>
    /// True on every twentieth level (20, 40, ...), which selects the second button box and the ×2
    /// claim.
    /// </summary>
    bool isBossLevel;
    float rewardCount;
    /// <summary>
    /// The order matters: initData sets rewardCount and isBossLevel, which initUI reads, and initUI
    /// hides the close button and drag before initMonsetBox decides when to show them. args[0] must
    /// be a bool or the cast throws.
    /// </summary>
    public override void onShow(object[] args, string pagername, Action callback = null, bool isAnim = true)
    {
        isWin= (bool)args[0];
        initAd();
        ResultCps();
        initData();
        initUI();
        InitStarBox();

        initMonsetBox();
    }

    public void initData()
    {
        // These two resets make each showing start with an enabled close button and a ×1 reward.
        closeBtn.GetComponent<Button>().interactable = true;
        award_mul = 1;

        //道具生命
        if (GameData.Instance.LocalData.Is_support)
        {
            // The support flag is consumed here: it is cleared first, then the soldiers are
            // rebuilt at the advance level.
            GameData.Instance.LocalData.Is_support = false;
            BuildControl.Instance.initSoldier(GameData.Instance.PlayerData.Soldies_advace_lv);
        }


        isBossLevel = LevelModel.Instance.Level % 20 == 0 ? true : false;
        // Worked example: level 5 with Atk_enemy_count 3 gives 10*5 + 4*5*3 = 110 coins before the
        // multiplier.
        rewardCount = 10 * LevelModel.Instance.Level + 4 * LevelModel.Instance.Level * LevelModel.Instance.Atk_enemy_count;
        if (isWin)
        {
            //保存等级数据
            if (GameData.Instance.PlayerData.Level == LevelModel.Instance.Level)
            {
                // Runs only when the level just won equals the player's current level, so
                // replaying an earlier level skips it. The level is raised after saving, and the
                // level UI, map and progress display are then rebuilt for the new value.
                NetController.Instance.SaveLevel(GameData.Instance.PlayerData.Level, LevelModel.Instance.Level_star);
                GameData.Instance.PlayerData.Level++;
                LevelModel.Instance.UpdateLevelUi();
                //刷新大地图
                BuildControl.Instance.initMainMap();
                ProgressDisplayControl.Instance.init();

                NetController.Instance.UpdateUserInfo("level", 1, 1);
            }

            if (GameData.Instance.LevelData.ContainsKey(LevelModel.Instance.Level))
            {
                // A better star count on a level that already has a record is saved again; an
                // equal or lower count is not.
                if (GameData.Instance.LevelData[LevelModel.Instance.Level].Star < LevelModel.Instance.Level_star)
                {
                    NetController.Instance.SaveLevel(LevelModel.Instance.Level, LevelModel.Instance.Level_star);
                }
            }
        }

        // These task counts depend only on the level number, so they are recorded on losses too.
        if(LevelModel.Instance.Level == 100)
        {
            WinTaskModel.Instance.saveTaskCount("level2", false, 1);
        }

        if (LevelModel.Instance.Level == 150)
        {
            WinTaskModel.Instance.saveTaskCount("level3", false, 1);
        }

        if(LevelModel.Instance.Level == 200)
        {
            WinTaskModel.Instance.saveTaskCount("level4", false, 1);
        }

        // Counted on every showing, win or loss.
        WinTaskModel.Instance.saveTaskCount("success", true, 1);


    }

    public void initUI()
    {
        PlaySound(isWin);

        // drag and the close button start hidden; initMonsetBox and CloseDelayShow reveal them
        // later.
        drag.SetActive(false);
        closeBtn.SetActive(false);

        levelText.text = "第"+LevelModel.Instance.Level + "关";
        titleText.text=isWin ? "挑战成功": "挑战失败";

        // The next-level button is offered only after a win.
        nextLevelBtn.SetActive(isWin);
        rewardCountText.text = rewardCount+"";

        // Non-boss levels use state 1 and btnBox1, boss levels state 2 and btnBox2; state picks
        // the claim multiplier in OnGetBtnClick.
        if (!isBossLevel)
        {
            btnBox1.SetActive(true);
            btnBox2.SetActive(false);
            state = 1;
        }
        else
        {
            btnBox1.SetActive(false);
            btnBox2.SetActive(true);
            state = 2;
        }
        
    }

    void InitStarBox()
    {
        // Children with an index below the star count get the earned sprite. On a loss star is 0,
        // so every child gets starArr[1]. Example: 2 stars over 3 children gives sprites 0, 0, 1.
        int star = isWin? LevelModel.Instance.Level_star:0;
        for (int i = 0; i < starParent.transform.childCount; i++)
        {
            Image image = starParent.transform.GetChild(i).GetComponent<Image>();
            if (i>=star)
            {
                image.sprite = starArr[1];
            }
            else
            {
                image.sprite = starArr[0];
            }
           
        }

        int titleIndex = isWin? 0:1;
        titleBg.sprite = titleArr[titleIndex];
    }

    public void initMonsetBox()
    {
        
        // On a win the buttons stay hidden until the piece animation ends, or the popup leaves by
        // itself at player level 5; on a loss they appear at once.
        if (isWin)
        {
            btnParent.SetActive(false);
            closeBtn.SetActive(false);
        }
        else
        {
            btnParent.SetActive(true);
            CloseDelayShow();
        }
        // The boss currently collecting pieces, and its progress from 0 to 10, decide how many
        // icon children are lit.
        int firstBossId = WinResultModel.Instance.GetFirstBossId();

        int prog = GameData.Instance.BossData[firstBossId.ToString()].Lock_prog;
        int iconIndex = WinResultModel.Instance.GetIconIndex();
        Debug.Log("prog+bossId+iconIndex"+ prog+firstBossId+iconIndex);

        // Children 0 to 9 take their sprite from icon1 to icon10 at the boss's icon index, and any
        // child past the tenth keeps icon1. Example: prog 3 lights children 0, 1 and 2.
        for (int i = 0; i < iconParent.transform.childCount; i++)
        {
            GameObject node = iconParent.transform.GetChild(i).gameObject;
            Sprite[] arr = icon1;
            if (i < prog)
            {
                node.SetActive(true);
            }
            else
            {
                node.SetActive(false);

            }

            if (i == 0)
            {
                arr = icon1;
            }
            if (i == 1)
            {
                arr = icon2;
            }
            if (i == 2)
            {
                arr = icon3;
            }
            if (i == 3)
            {
                arr = icon4;
            }
            if (i == 4)
            {
                arr = icon5;
            }
            if (i == 5)
            {
                arr = icon6;
            }
            if (i == 6)
            {
                arr = icon7;
            }
            if (i == 7)
            {
                arr = icon8;
            }
            if (i == 8)
            {
                arr = icon9;
            }
            if (i == 9)
            {
                arr = icon10;
            }
            node.GetComponent<Image>().sprite = arr[iconIndex];
        }
       

        // A loss, or boss 5003 already at ten pieces, grants no new piece: the buttons and the
        // delayed close are shown and no progress is sent.
        if (!isWin||(prog == 10 && firstBossId==5003))
        {
            btnParent.SetActive(true);
            CloseDelayShow();
            return;
        }

        // At player level 5 the piece is granted without its animation, and after one second the
        // popup returns home by itself through OnHomeBtnClick, which pays the reward at the
        // current multiplier.
        if (GameData.Instance.PlayerData.Level == 5)
        {
            NetController.Instance.AddBossProg(firstBossId.ToString(), 1);
            if (GameData.Instance.BossData[firstBossId.ToString()].Lock_prog == 10)
            {
                NetController.Instance.UnlockBoss(firstBossId.ToString());
            }
            Invoke("OnHomeBtnClick", 1.0f);
            return;
        }
        // Progress rises by one, and a boss reaching ten is unlocked.
        NetController.Instance.AddBossProg(firstBossId.ToString(), 1);
        if (GameData.Instance.BossData[firstBossId.ToString()].Lock_prog == 10)
        {
            NetController.Instance.UnlockBoss(firstBossId.ToString());
        }
       

        // The child shown is the one at the boss's progress minus one, as read back after
        // AddBossProg. It starts invisible and at scale zero so the tween can bring it in.
        GameObject piece = iconParent.transform.GetChild(GameData.Instance.BossData[firstBossId.ToString()].Lock_prog-1).gameObject;
        piece.SetActive(true);
        piece.transform.localScale = new Vector3(0,0,0);
        piece.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        float nodeStrX = piece.transform.localPosition.x;
        float nodeStrY = piece.transform.localPosition.y;

        // Timeline: from 0 to 0.8 s the piece moves to its parent's origin, grows to 1.3 and fades
        // in; it then waits 0.5 s; from 1.3 s to 1.8 s it returns to its saved position and
        // shrinks to 1. Only after that does the callback run.
        DOTween.Sequence().Append(piece.transform.DOLocalMove(new Vector3(0, 0, 0),0.8f)).SetEase(Ease.Linear).
            Insert(0, piece.transform.DOScale(new Vector3(1.3f,1.3f,1.3f),0.8f)).SetEase(Ease.Linear).
            Insert(0, piece.transform.GetComponent<Image>().DOFade(1, 0.8f)).SetEase(Ease.Linear).AppendInterval(0.5f).
            Append(piece.transform.DOLocalMove(new Vector3(nodeStrX, nodeStrY, 0), 0.5f)).SetEase(Ease.Linear).
            Insert(1.3f, piece.transform.DOScale(new Vector3(1, 1, 1), 0.5f)).SetEase(Ease.Linear).AppendCallback(() =>
            {
                drag.SetActive(true);
                
                // The DragonBones clip is played once, after which the buttons appear.
                drag.GetComponent<DragonBones.UnityArmatureComponent>().animation.Play("newAnimation", 1);
                pieaceMoveOver(firstBossId);
            });
    }

    void pieaceMoveOver(int bossId)
    {
        btnParent.SetActive(true);
        CloseDelayShow();
        // With the tenth piece collected, the boss window opens over this popup and receives the
        // boss id.
        if (GameData.Instance.BossData[bossId.ToString()].Lock_prog==10)
        {
            PopupController.Instance.showWindowByName("WinGetMonsterView",new object[] { bossId});
        }
    }
    public void OnNextBtnClick() {
        Debug.Log("LevelModel.Instance.Level"+ LevelModel.Instance.Level);
        // Levels 1 to 3 each send their own next-button event.
        if(LevelModel.Instance.Level == 1)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_1010, "1");
            Debug.Log("第一关结束的下一关按钮");
        }
        else if(LevelModel.Instance.Level == 2)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_1020, "1");

        }
        else if (LevelModel.Instance.Level == 3)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_1028, "1");
        }
        // The popup is hidden before the next level starts. Payment uses award_mul as initData
        // left it unless a claim changed it.
        PopupController.Instance.hideWindowByName("WinCommonResult");
        GameUiController.Instance.StartGame(LevelModel.Instance.Level + 1);

        MoneyController.Instance.ChangeCoin(rewardCount * award_mul);

        CpsSdkControl.Instance.EventRequest(CpsKey.cps_9003, "1");
    }

    /// <summary>
    /// Multiplier on rewardCount at payout: 1 by default, 4 for the state-1 claim or a finished
    /// reward ad, 2 for the state-2 claim. OnCloseBtnClick also chooses its analytics events by
    /// this value.
    /// </summary>
    int award_mul = 1;
    public void OnGetBtnClick() {
        // While the coins of a claim fly the close button is off, and so is this one.
        if (!closeBtn.GetComponent<Button>().interactable)
        {
            return;
        }
        // Example with a reward of 110: state 1 pays 440 and state 2 pays 220. award_mul must be
        // set before OnCloseBtnClick, which pays with it.
        if (state == 1)
        {
            award_mul = 4;
            OnCloseBtnClick();
            WinTaskModel.Instance.saveAdTime();
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_9001, "1");
            return;
        }
       

        award_mul = 2;
        OnCloseBtnClick();
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_9002, "1");
    }




    public void OnCloseBtnClick() {
        GameModel.Instance.Game_status = GameStatus.end;
        // Disabling the button is the guard that OnGetBtnClick checks, so a claim cannot pay twice
        // while coins fly; the fly callback enables it again.
        closeBtn.GetComponent<Button>().interactable = false;
        MoneyController.Instance.MoneyFlyByCount(10, Vector2.zero, 0, () =>
        {
            PopupController.Instance.hideWindowByName("WinCommonResult");
            GameUiController.Instance.BackHome();
            closeBtn.GetComponent<Button>().interactable = true;

        }, MoneyModel.Instance.Main_coin_icon_pos);
        // Coins are credited at once, not when the flight ends.
        MoneyController.Instance.ChangeCoin(rewardCount * award_mul);

        // Only ×1 sends the plain close event; ×2 sends none of these events, and ×4 sends only
        // the per-level ones for levels 1 to 3.
        if(award_mul == 1)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_9004, "1");

            if (LevelModel.Instance.Level == 1)
            {
                CpsSdkControl.Instance.EventRequest(CpsKey.cps_1011, "1");
            }
            else if(LevelModel.Instance.Level == 2)
            {
                CpsSdkControl.Instance.EventRequest(CpsKey.cps_1021, "1");
            }
            else if(LevelModel.Instance.Level == 3)
            {
                CpsSdkControl.Instance.EventRequest(CpsKey.cps_1029, "1");
            }
        }
        else if(award_mul == 4){
            if (LevelModel.Instance.Level == 1)
            {
                CpsSdkControl.Instance.EventRequest(CpsKey.cps_1009, "1");
            }
            else if (LevelModel.Instance.Level == 2)
            {
                CpsSdkControl.Instance.EventRequest(CpsKey.cps_1019, "1");
            }
            else if (LevelModel.Instance.Level == 3)
            {
                CpsSdkControl.Instance.EventRequest(CpsKey.cps_1027, "1");
            }
        }
    }

    public void PlaySound(bool isWin = false) {
        if (isWin)
        {
            AudioControl.Instance.PlayOrStopSoundByName("victory", true, null, false, true);
        }
        else {
            AudioControl.Instance.PlayOrStopSoundByName("fail", true, null, false, true);
        }
    }
    public void OnHomeBtnClick()
    {
        // Reached through Invoke from initMonsetBox. It ends the game, clears the endless flag and
        // marks the return to main, then pays the reward before going home.
        GameModel.Instance.Game_status = GameStatus.end;

        EndlessModel.Instance.Is_begin = false;
        GameData.Instance.LocalData.IsToMain = true;
        PopupController.Instance.hideWindowByName("WinCommonResult");

        MoneyController.Instance.ChangeCoin(rewardCount * award_mul);
        GameUiController.Instance.BackHome();

        CpsSdkControl.Instance.EventRequest(CpsKey.cps_1035,"1");

        
    }

    public void CloseDelayShow()
    {
        // A 3-second tween of a throwaway int serves as a timer. Each call starts its own timer,
        // and the close button appears when it completes.
        int number = 0;
        DOTween.To(() => number, x => number = x, 1, 3).OnComplete(() => {

            closeBtn.SetActive(true);

        });
    }

    public void ResultCps() {
        // Only levels 1 to 4 send result events, with one event for a win and one for a loss per
        // level.
        if(LevelModel.Instance.Level == 1 || LevelModel.Instance.Level == 2 || LevelModel.Instance.Level == 3 || LevelModel.Instance.Level == 4)
        {
            if (isWin)
            {
                if (LevelModel.Instance.Level == 1)
                {
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1007, "1");
                }
                else if (LevelModel.Instance.Level == 2)
                {
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1017, "1");

                }
                else if (LevelModel.Instance.Level == 3)
                {
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1025, "1");
                }
                else if (LevelModel.Instance.Level == 4) {
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1033, "1");

                }

            }
            else
            {
                if (LevelModel.Instance.Level == 1)
                {
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1008, "1");
                }
                else if (LevelModel.Instance.Level == 2)
                {
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1018, "1");

                }
                else if (LevelModel.Instance.Level == 3)
                {
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1026, "1");
                }
                else if (LevelModel.Instance.Level == 4)
                {
                    CpsSdkControl.Instance.EventRequest(CpsKey.cps_1034, "1");

                }
            }
        }
    }
    public void initAd()
    {
        // Levels below 5 neither count results nor show ads.
        if(LevelModel.Instance.Level < 5)
        {
            return;
        }
        if (!PlayerPrefs.HasKey("result_Countbflbh"))
        {
            PlayerPrefs.SetInt("result_Countbflbh", 0);
        }

        // The counter kept in PlayerPrefs rises once per result, and the interstitial plays on
        // every even count. Example: over results 1 to 4 it plays after the 2nd and the 4th.
        int result_num = PlayerPrefs.GetInt("result_Countbflbh");
        result_num++;
        PlayerPrefs.SetInt("result_Countbflbh", result_num);
        if (result_num % 2 == 0)
        {
            AdControl.Instance.playScreenViderAd();
        }


    }

    void OnRewardAdOver(bool isOver, int type)
    {
        // A finished reward ad pays like the state-1 claim at ×4; an unfinished one changes
        // nothing.
        if (isOver)
        {
            award_mul = 4;
            OnCloseBtnClick();
            WinTaskModel.Instance.saveAdTime();
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_9001, "1");
        }
    }
}
