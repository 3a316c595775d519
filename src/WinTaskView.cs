/*
 * Shows the task list and the seven-day sign-in panel in one popup. On the first showing it
 * creates one row per combined task and gathers the sign slots. Each showing after that only
 * rebinds rows and refreshes sign slots from the models. Signing in grants coins or, on day 7, a
 * boss, then marks the day locally, tells the server and redraws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WinTaskView : BasePop
{
    [Tooltip("每日任务的预制体")]
    public GameObject taskItem;
    [Tooltip("预制体的父节点")]
    public GameObject content;

    [Tooltip("签到的父节点")]
    public GameObject signBox;
    [Tooltip("第七个签到")]
    public GameObject signItem;

    /// <summary>
    /// Sign slots in display order: the children of signBox, then signItem last as the seventh
    /// slot.
    /// </summary>
    List<GameObject> signParent = new List<GameObject>();

    bool isPost;

    public override void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {
        initUI();
    }

    public void initUI()
    {
        initTaskUI();
    }

    public void initTaskUI()
    {
        // Rows and slots are created only once, so the row count stays as it was at the first
        // showing even if the task list changes later.
        if (!isPost)
        {
            isPost = true;
            Debug.Log($"{WinTaskModel.Instance.winTaskData.Data.Count}WinTaskModel.Instance.winTaskData.Data.Count");
            // 显示任务
            for (int i = 0; i < WinTaskModel.Instance.winTaskData.Data.Count; i++)
            {
                GameObject newTaskItem = GameObject.Instantiate(taskItem);
                newTaskItem.SetActive(true);
                newTaskItem.transform.SetParent(content.transform, false);
            }

            for (int i = 0; i < signBox.transform.childCount; i++)
            {
                signParent.Add(signBox.transform.GetChild(i).gameObject);
            }
            signParent.Add(signItem);
        }

        initData();
        initSignUI();
    }

    public void initData()
    {
        // Binds child i to task i, so the children of content and the combined task list must line
        // up in count and order.
        for (int i = 0; i < content.transform.childCount; i++)
        {
            content.transform.GetChild(i).gameObject.GetComponent<WinTaskItem>().init(WinTaskModel.Instance.winTaskData.Data[i]);
        }
    }

    // 显示七天签到
    public void initSignUI()
    {
        // The last slot is handled separately below. Each other slot i shows data entry i's day
        // and signed mark, and only the current day's unsigned slot gets the highlight and an
        // active button.
        for (int i = 0; i < signParent.Count-1; i++)
        {
            GameObject obj = signParent[i];
            Text dayText = obj.transform.Find("dayText").GetComponent<Text>();
            GameObject isTody = obj.transform.Find("bg/today").gameObject;
            Image rewardIcon = obj.transform.Find("rewardIcon").GetComponent<Image>();
            GameObject isAchive = obj.transform.Find("isAchive").gameObject;

            int index = WinSignModel.Instance.getSignDayIndex();
            int Status = WinSignModel.Instance.getSignStatus();
            bool isNow = index == i;
            bool isNotAchive = Status == 0;

            isTody.SetActive(isNow && isNotAchive);

            dayText.text = $"第{WinSignModel.Instance.winSignData.Data[i].Day}天";
            // Any State other than "0" counts as signed here, including values getSignStatus would
            // not recognise.
            bool isSigned = WinSignModel.Instance.winSignData.Data[i].State != "0";
            isAchive.SetActive(isSigned);
            obj.GetComponent<Button>().interactable = isNow && isNotAchive;
        }


        // The seventh slot is clickable only when the current day's entry is at index 6 and still
        // unclaimed.
        GameObject sevenSgin = signParent[signParent.Count - 1];
        int signIndex = WinSignModel.Instance.getSignDayIndex();
        int signStatus = WinSignModel.Instance.getSignStatus();
        if (signIndex == 6 && signStatus == 0)
        {
            sevenSgin.GetComponent<Button>().interactable = true;
        }
        else
        {
            sevenSgin.GetComponent<Button>().interactable = false;
        }
    }


    #region 点击事件
    public void OnCloseBtnClick()
    {
        PopupController.Instance.hideWindowByName("WinTaskView");
    }

    // 签到奖励领取
    public void OnDoSignBtnClick()
    {
        // 判断是否可以领取
        if (WinSignModel.Instance.getSignStatus() != 0)
        {
            return;
        }

        Cps();
        // 显示奖励弹窗
        string Award_type = WinSignModel.Instance.winSignData.Day == 7 ? WinSignModel.heros : WinSignModel.gold;
        switch (Award_type)
        {
            case WinSignModel.gold:
                int gold = 100 * GameData.Instance.PlayerData.Level + 100;
                PopupController.Instance.showWindowByName("WinAward", new object[] { gold, (int)GetCoinType.sign});
                break;
            case WinSignModel.heros:
                NetController.Instance.UnlockBoss("5005");
                PopupController.Instance.showWindowByName("WinGetMonsterView", new object[] { 5005 });
                break;
        }

        // 数据返回
        int signDayIndex = WinSignModel.Instance.getSignDayIndex();
        // The local state is marked before the server call so that the following initUI already
        // shows the day as signed.
        WinSignModel.Instance.winSignData.Data[signDayIndex].State = "1";
        NetController.Instance.DoSign();

        initUI();
    }
    #endregion
    public void Cps()
    {
        // Event id is 3000 plus the current day, e.g. day 3 reports 3003.
        int indexEvents = 3000 + WinSignModel.Instance.winSignData.Day;
        CpsSdkControl.Instance.EventRequest(indexEvents, "1");
    }
}
