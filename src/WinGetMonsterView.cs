/*
 * Popup for receiving a boss from 5001 to 5006. It shows that boss's icon and name and reveals the
 * close button after 3 seconds. It asks the server to grant the boss when the get button or an ad
 * callback confirms.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class WinGetMonsterView : BasePop
{


    [Tooltip("奖励的Icon")]
    public Image icon;

    public Text nameText;

    public GameObject closeBtn;


    private int index;
    public Sprite[] iconArr;

    public Dictionary<int, int> iconDic;

    List<string> nameList;

    /// <summary>
    /// Maps boss ids 5001 to 5006 to positions 0 to 5, used in both iconArr and nameList, so 5003
    /// shows iconArr[2] and the third name.
    /// </summary>
    public WinGetMonsterView() {

        Dictionary<int, int> dict = new Dictionary<int, int>();
        dict.Add(5001, 0);
        dict.Add(5002, 1);
        dict.Add(5003, 2);
        dict.Add(5004, 3);
        dict.Add(5005, 4);
        dict.Add(5006, 5);

        iconDic = dict;

        List<string> names = new List<string>();

        names.Add("深渊巨龙");
        names.Add("凹凸曼");
        names.Add("特落叶木马");
        names.Add("炼金机械人");
        names.Add("邪恶小魅魔");
        names.Add("远古巨神兵");

        nameList = names;



    }


    public override void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {
        index = int.Parse(args[0].ToString());
      

        initUI();
    }



    public void initUI()
    {

        closeBtn.SetActive(false);

        // An id outside the map throws KeyNotFoundException.
        int position = iconDic[index];

        icon.sprite = iconArr[position];


        nameText.text = nameList[position];
        CloseDelayShow();

    }

    public void OnGetBtnClick() {

        NetController.Instance.GetBoss(index.ToString());

        OnCloseBtnClick();
    }


    public void OnCloseBtnClick()
    {
        PopupController.Instance.hideWindowByName("WinGetMonsterView");
    }


    public void CloseDelayShow()
    {

        // The tween only counts to 1 over 3 seconds; its completion reveals the close button.
        int number = 0;

        DOTween.To(() => number, x => number = x, 1, 3f).OnComplete(() =>
        {

            closeBtn.SetActive(true);

        });



    }

    void CannlePlayADCallBack(bool isOver,int type) {
        if (isOver)
        {
            NetController.Instance.GetBoss(index.ToString());

            OnCloseBtnClick();
        }
    }

}
