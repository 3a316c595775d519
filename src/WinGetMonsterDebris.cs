/*
 * Popup that receives an index and a reward count in args and shows the count in the reward text
 * until closed.
 */
using UnityEngine;
using UnityEngine.UI;


public class WinGetMonsterDebris : BasePop
{


    [Tooltip("奖励的Icon")]
    public Image icon;

    public Text rewardText;

    private int index;

    private int rewardCount;

 

    public override void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {
        index = int.Parse(args[0].ToString());
        // A count of 3 shows as 巨神兵拼图X3.
        rewardCount = int.Parse(args[1].ToString());

        initUI();
    }

   

    public void initUI()
    {

        rewardText.text = "巨神兵拼图X" + rewardCount;


    }


    public void OnCloseBtnClick()
    {
        PopupController.Instance.hideWindowByName("WinGetMonsterDebris");
    }

}
