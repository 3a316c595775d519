/*
 * Offers a one-battle reinforcement of the player's soldiers. Using it sets LocalData.Is_support
 * and rebuilds the soldiers at a higher advance level; WinResultView later clears the flag and
 * restores the normal level. The close button stays hidden for the first 3 seconds of each
 * showing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class WinSupportView : BasePop
{
    [Tooltip("多少级阵容")]
    public Text levelText;

    [Tooltip("增援救兵的图片")]
    public Image icon;

    [Tooltip("使用的图片")]
    public GameObject useBtn;
    public GameObject closeBtn;



    bool isPost;
    public override void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {
        initUI();
        if (!isPost)
        {
            Util.objBreath(useBtn);
            isPost = true;
        }
    }

    public void initUI()
    {
        closeBtn.SetActive(false);
        CloseDelayShow();
    }

    public void OnUseBtnClick()
    {
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_7001, "1");
        GameData.Instance.LocalData.Is_support = true;
        BuildControl.Instance.initSoldier(GameData.Instance.GetAdvanceLv(130));
        BuildControl.Instance.soldierUpgrade(2);
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_7002, "1");
        PopupController.Instance.hideWindowByName("WinSupportView");
        AudioControl.Instance.PlayOrStopSoundByName("upgrade");
    }


    // 关闭按钮
    public void OnCloseBtnClick()
    {
        PopupController.Instance.hideWindowByName("WinSupportView");
    }

    public void CloseDelayShow()  //3秒后显示关闭按扭
    {
        int number = 0;
        // Tweens a throwaway int from 0 to 1 over 3 seconds purely as a timer whose completion
        // reveals the close button.
        DOTween.To(() => number, x => number = x, 1, 3).OnComplete(() =>
        {
            closeBtn.SetActive(true);
        });
    }
}
