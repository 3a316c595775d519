using UnityEngine;
using UnityEngine.UI;

public class WinOfflineView : BasePop
{
    [Tooltip("奖励的Icon")]
    public Image icon;

    [Tooltip("奖励的数量")]
    public Text count;

    /// <summary>
    /// Blocks a second claim while coins fly. It is cleared in OnCoinFlyEnd and on each show.
    /// </summary>
    bool isPost = false;

    int offline_coin;

    /// <summary>
    /// Payout multiplier: 1 for a plain claim, 5 after the double button or a finished ad.
    /// </summary>
    int award_mul = 1;



    public override void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {
        offline_coin = int.Parse(args[0].ToString());

        award_mul = 1;
        isPost = false;
        initUI();
    }

   
    public void initUI() {

        count.text ="X" + offline_coin;
    
    }



    public void OnGetBtnClick() {

        if (isPost)
        {

            return;
        }

        isPost = true;

        // The event fires for the plain claim only.
        if (award_mul == 1) {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_10002, "1");


        }

        // Runs after the coin animation. It pays offline_coin * award_mul, so 200 * 5 = 1000, then
        // closes.
        void OnCoinFlyEnd()
        {
            isPost = false;
            MoneyController.Instance.ChangeCoin(offline_coin * award_mul);


            PopupController.Instance.hideWindowByName("WinOfflineView");

            WinTaskModel.Instance.saveAdTime();

        }



        MoneyController.Instance.MoneyFlyByCount(10, new Vector2(), 0,  OnCoinFlyEnd , MoneyModel.Instance.Main_coin_icon_pos);
    }


    public void OnDoubleGetBtnClick() {
        // A claim whose coins still fly is not made fivefold.
        if (isPost)
        {
            return;
        }
        // Must be set before OnGetBtnClick, which reads it for both the event and the payout.
        award_mul = 5;
        OnGetBtnClick();
        WinTaskModel.Instance.saveAdTime();
    }



    void OnDoubleRewardAdCallBack(bool isover,int type) {

        if (isover) { 
        
        
            award_mul = 5;
            OnGetBtnClick();
            WinTaskModel.Instance.saveAdTime();

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_10001, "1");
        }
    }

}
