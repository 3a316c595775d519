/*
 * Shows the result of an endless run. initData reads the kill count, defense time and skill
 * numbers from EndlessModel, then computes the coin reward and a beaten-players percentage and
 * stores a new record count; initUI writes these into rich-text labels. The reward is paid at ×1
 * by the close button, or at ×4 by the get button or a finished reward ad. Each payout flies coins
 * and returns home when the flight ends. awardTime serves both as the multiplier and as the sign
 * that a claim was made.
 */
using System;
using DG.Tweening;
using UnityEngine;

using UnityEngine.UI;
using Random = UnityEngine.Random;

public class WinEndLessResult : BasePop
{
    public Text enemyCountText;
    public Text stayTimeText;
    public Text useSkillText;
    public Text skillDefeatText;
    public Text defeatPercent;
    public GameObject recond;
    public Text rewardCountText;
    public Text BtnText;
    public GameObject award_coin_icon;
    int enemyCount;
    int stayTimeCount;
    int useSkillCount;
    int skillDefeatCount;
    int percentCount;
    bool isrecond;

    float rewardCount;

    /// <summary>
    /// 击倒百分比数列
    /// </summary>
    int[] percentage_arr = new int[]{ 11, 13, 16, 19, 22, 25, 28, 31, 34, 37, 40, 43, 46, 49, 52, 55, 58, 61, 64, 67, 70, 73, 76, 79, 82, 85, 88, 91, 94, 97, 99 };

    /// <summary>
    /// 人数数列
    /// </summary>
    int[] people_arr = new int[] { 100,150,200,225,250,260,270,280,290,310, 350, 450, 500, 550, 600, 625, 650, 675, 700, 750, 800, 850, 1000, 1200, 1400, 1600, 1700, 2500, 3000, 5000};


    /// <summary>
    /// 0 means unclaimed, and 1 or 4 is the multiplier of the claim made. initData resets it to 0
    /// on each showing.
    /// </summary>
    int awardTime;
    public override void onShow(object[] args, string pagername, Action callback = null, bool isAnim = true) {
        initData();
        initUI();
    }


    public void initData() {

        awardTime = 0;


        // The multiplier grows in steps of 20 kills, rounded up. Worked example: with 45 kills,
        // t = 10*3 = 30 and the reward is 1350.
        float t = 10 * Mathf.CeilToInt((EndlessModel.Instance.Total_des_count / 20f));
        rewardCount = EndlessModel.Instance.Total_des_count *t;
        stayTimeCount = Mathf.FloorToInt(EndlessModel.Instance.Defense_time);
        enemyCount = EndlessModel.Instance.Total_des_count;

        percentCount = getOverStepRate(EndlessModel.Instance.Total_des_count);
        useSkillCount = EndlessModel.Instance.Use_skill_count;
        skillDefeatCount = EndlessModel.Instance.Skill_des_count;

        // A record needs strictly more kills than the stored count. A new record is also written
        // to PlayerPrefs under a key with NetModel.Instance.Game appended.
        isrecond = enemyCount > EndlessModel.Instance.Record_des_count ? true : false;
        if (isrecond)
        {
            EndlessModel.Instance.Record_des_count = enemyCount;
            PlayerPrefs.SetString("skill_des_count"+NetModel.Instance.Game, EndlessModel.Instance.Record_des_count.ToString());
        }
    }

    public void initUI()
    {
        enemyCountText.text = "击倒地方:"+enemyCount+"名";
        stayTimeText.text = "坚守阵地:" +stayTimeCount + "秒";
        useSkillText.text = "使用技能:" + useSkillCount + "次";
        skillDefeatText.text = "技能击杀:" +skillDefeatCount + "名";

        string percentText = percentCount+"%";

        // Unity rich-text tags draw the percentage larger and in its own colour between the two
        // plain parts.
        string beatText= "<color=#F8F8F8><size=50>击败</size></color>";

        string coloredPercent = "<color=#ffdc30><size=65>" + percentText + "</size></color>";

        string playersText= "<color=#F8F8F8><size=50>的玩家</size></color>";

        defeatPercent.text = beatText+ coloredPercent+ playersText;

        rewardCountText.text = rewardCount+"";
        recond.SetActive(isrecond);
    }

    public void OnGetBtnClick() {
        // A claim already made, whose coins still fly, is not paid again.
        if (awardTime != 0)
        {
            return;
        }
        awardTime = 4;
        WinTaskModel.Instance.saveAdTime();
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_8002,"1");

        Vector2 sourcePos = Util.NodeConvertToScreenPos(award_coin_icon.transform);
        MoneyController.Instance.MoneyFlyByCount(10, Vector2.zero, 0, () =>
        {
            PopupController.Instance.hideWindowByName("WinEndLessResult");
            GameUiController.Instance.BackHome();

        }, sourcePos);
        // Coins are credited at once at ×4, while the fly callback only closes the popup and goes
        // home.
        MoneyController.Instance.ChangeCoin(rewardCount*awardTime);
    }

    

    public void OnCloseBtnClick() {
        if (awardTime != 0)
        {
            return;
        }
        awardTime = 1;
        Vector2 sourcePos = Util.NodeConvertToScreenPos(award_coin_icon.transform);
        MoneyController.Instance.MoneyFlyByCount(10, Vector2.zero,0, () =>
        {
            PopupController.Instance.hideWindowByName("WinEndLessResult");
            GameUiController.Instance.BackHome();
            // Unlike the get button, the close event is sent only after the coin flight ends.
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_8003,"1");

        },sourcePos);
        MoneyController.Instance.ChangeCoin(rewardCount * awardTime);
    }



    /// <summary>
    /// Maps a kill count to a percentage. Counts above 5000 give 99 and zero gives 0; otherwise the
    /// bracket people_arr[i] &lt; count ≤ people_arr[i+1] gives percentage_arr[i]. Example: 300
    /// lies in (290, 310], so i = 8 and the result is 34. Counts from 1 to 100 match no bracket and
    /// give 0.
    /// </summary>
    int getOverStepRate(int empty_count)
    {
        int res;
        try
        {
            if (empty_count > 5000) {
                return 99;
            } else if (empty_count == 0) {
                return 0;
            }
            int person_count=0;//人数
            
            ///根据人数获取超越百分比
            for (int i = 0; i < (percentage_arr.Length-1); i++)
            {
                // The brackets do not overlap, so at most one i sets person_count.
                if (empty_count> people_arr[i])
                {
                    if(empty_count<= people_arr[i+1])
                    {
                        person_count= percentage_arr[i];
                    }
                }
            }

            res= person_count;
        }
        catch (Exception)
        {

            throw;
        }
        return res;
        
    }

    void OnRewardAdOver(bool isOver, int type)
    {
        // A finished reward ad pays ×4 like the get button, with the same event and coin flight.
        if (isOver)
        {
            awardTime = 4;
            WinTaskModel.Instance.saveAdTime();
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_8002, "1");

            Vector2 sourcePos = Util.NodeConvertToScreenPos(award_coin_icon.transform);
            MoneyController.Instance.MoneyFlyByCount(10, Vector2.zero, 0, () =>
            {
                PopupController.Instance.hideWindowByName("WinEndLessResult");
                GameUiController.Instance.BackHome();

            }, sourcePos);
            MoneyController.Instance.ChangeCoin(rewardCount * awardTime);
        }
    }
}
