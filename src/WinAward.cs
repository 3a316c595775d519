/*
 * Shows a reward popup with the amount from args[0] and the multiplier from args[1], which
 * defaults to 2. The close button stays hidden for 3 seconds. The player then claims either the
 * base amount or the multiplied amount through the ad path. Both paths close the window and fly
 * coins toward the main coin icon.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class WinAward : BasePop
{
    public Text award_txt;
    public Text award_times_txt;
    public GameObject award_icon;
    public GameObject closeBtn;
    float award_count;
    int award_times;
    public override void onShow(object[] args, string pagername, Action callback = null, bool isAnim = true)
    {
        award_count = float.Parse(args[0].ToString());
        if (args.Length > 1)
            award_times = int.Parse(args[1].ToString());
        else
            award_times = 2;



        award_txt.text = "X" + award_count;
        award_times_txt.text = "X" + award_times;
        closeBtn.SetActive(false);
        CloseDelayShow();
    }
    public void AdGetAward()
    {
        getAward(award_times);
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_11001, "1");
        WinTaskModel.Instance.saveAdTime();
    }
    public void DirectGetAward()
    {
        getAward(1);
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_11002,"1");
    }
    void getAward(int times)
    {
        Debug.Log("MoneyModel.Instance.Main_coin_icon_pos" + MoneyModel.Instance.Main_coin_icon_pos);
        PopupController.Instance.hideWindowByName("WinAward");
        // For example, award_count 50 with times 2 gives 100. The ChangeCoin call is handed to
        // MoneyFlyByCount as its completion action.
        var newValue = award_count * times;
        MoneyController.Instance.MoneyFlyByCount(10, Vector2.zero, 0, () => { MoneyController.Instance.ChangeCoin(newValue); }, MoneyModel.Instance.Main_coin_icon_pos);
    }

    public void CloseDelayShow()
    {
        int number = 0;
        // The tweened integer only acts as a 3-second timer before the close button appears.
        DOTween.To(() => number, x => number = x, 1, 3).OnComplete(() =>
        {
            closeBtn.SetActive(true);
        });
    }
    void gv(bool isOver, int type)
    {
        if (isOver)
        {
            getAward(award_times);
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_11001, "1");
            WinTaskModel.Instance.saveAdTime();
        }
    }
}
