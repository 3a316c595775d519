/*
 * Drives one row of the task list. init copies a WinTaskList entry into local fields and initUI
 * renders progress, button state, icon and quantity label from them. The button routes by status:
 * 0 leaves the popup to go do the task, 1 grants the reward and requests it from the server, 2
 * shows a tip. Rewards are either coins or boss progress. Because the row keeps its own copies,
 * GetAward updates both the model entry and the local status.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinTaskItem : MonoBehaviour
{
    [Tooltip("icon的图标")]
    public Image icon;

    [Tooltip("任务的描述")]
    public Text des;

    [Tooltip("进度条")]
    public Slider slider;

    [Tooltip("进度条的进度文本")]
    public Text progress;

    [Tooltip("获取按钮")]
    public Button getBtn;
    public Text getBtnText;
    public GameObject num;

    public Sprite[] btnImagArr;
    public Sprite[] rewardImagArr;

    private int id;
    private string type;
    private int status;
    private int passCount;
    private int count;
    private string detail;
    private int iconType;
    private bool isDayTask;

    /// <summary>
    /// The values are copied, so later changes to the model entry reach this row only through
    /// another init call.
    /// </summary>
    public void init(WinTaskList winTaskList)
    {
        id = winTaskList.Id;
        type = winTaskList.Type;
        status = winTaskList.Status;
        passCount = winTaskList.Passcount;
        count = winTaskList.Count;
        detail = winTaskList.Detail;
        iconType = winTaskList.IconType;
        isDayTask = winTaskList.IsDayTask;

        initUI();
    }
    public void initUI()
    {
        des.text = detail;

        // Progress is clamped to the goal: passCount 7 with count 5 shows "5/5" and a full slider.
        int doneCount = passCount >= count ? count : passCount;
        progress.text = $"{doneCount}/{count}";
        slider.value = (float)doneCount / (float)count;

        bool isOk = false;
        // Status 0 is in progress, 1 is claimable and 2 is claimed. Only claimed rows get a
        // disabled button.
        if (status != 2)
        {
            isOk = true;
        }
        getBtn.interactable = isOk;

        // btnImagArr is indexed directly by status, so it needs a sprite for each of the three
        // values.
        getBtn.gameObject.GetComponent<Image>().sprite = btnImagArr[status];
        if (status == 0)
        {
            getBtnText.text = "前往";
        }
        else if (status == 1)
        {
            getBtnText.text = "领取";
        }
        else if (status == 2)
        {
            getBtnText.text = "已完成";
        }
        // Claimed rows are hidden entirely, so a row disappears from the list once its reward is
        // taken.
        gameObject.SetActive(isOk);
        initIcon();
        initNum();
    }

    public void initIcon()
    {
        // level2 has its own icon; other tasks use the day-task or one-time icon.
        if (type == "level2")
        {
            icon.sprite = rewardImagArr[2];
        }
        else
        {
            if (isDayTask)
            {
                icon.sprite = rewardImagArr[0];
            }
            else
            {
                icon.sprite = rewardImagArr[1];
            }
        }

    }

    /// <summary>
    /// Hides the quantity label for level2 and for day tasks. Otherwise it shows the boss-progress
    /// amount that GetAward grants: X1, X2 and X3 for ad1, ad2 and ad3, and X2 for level3 and
    /// level4.
    /// </summary>
    public void initNum()
    {
        if (type == "level2")
        {
            num.SetActive(false);
            return;
        }
        
        if (isDayTask)
        {
            num.SetActive(false);
        }
        else
        {
            num.SetActive(true);
            if (type == WinTaskModel.task_Three)
            {
                num.GetComponent<Text>().text = "X1";
            }
            else if (type == WinTaskModel.task_Four)
            {
                num.GetComponent<Text>().text = "X2";
            }
            else if (type == WinTaskModel.task_Five)
            {
                num.GetComponent<Text>().text = "X3";
            }
            else if(type == "level3")
            {
                num.GetComponent<Text>().text = "X2";
            }
            else if (type == "level4")
            {
                num.GetComponent<Text>().text = "X2";
            }

        }
    }

    public void onGetBtnClick()
    {
        if (status == 0)
        {
            GoAchive();
        }
        else if (status == 1)
        {
            // The local reward is granted first, then the server is asked to record the claim
            // through the day or one-time endpoint chosen by isDayTask.
            GetAward();
            WinTaskModel.Instance.getTaskReward(id, isDayTask);
        }
        else if (status == 2)
        {
            GameUiController.Instance.TipFly("已完成", 100f);
        }
    }

    /// <summary>
    /// Each task type closes the task popup and reports its own event key. Level and win tasks also
    /// start a battle through StartClick, while the ad tasks only close the popup.
    /// </summary>
    private void GoAchive()
    {
        if (type == WinTaskModel.task_One)
        {
            PopupController.Instance.hideWindowByName("WinTaskView");
            GameUiController.Instance.StartClick();
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3008, "1");
        }
        else if (type == WinTaskModel.task_Two)
        {
            PopupController.Instance.hideWindowByName("WinTaskView");
            GameUiController.Instance.StartClick();
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3009, "1");
        }
        else if (type == WinTaskModel.task_Three)
        {
            PopupController.Instance.hideWindowByName("WinTaskView");
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3010, "1");
        }
        else if (type == WinTaskModel.task_Four)
        {
            PopupController.Instance.hideWindowByName("WinTaskView");
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3012, "1");


        }
        else if (type == WinTaskModel.task_Five)
        {
            PopupController.Instance.hideWindowByName("WinTaskView");
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3014, "1");

        }
        else if (type == WinTaskModel.task_Six)
        {
            PopupController.Instance.hideWindowByName("WinTaskView");
            GameUiController.Instance.StartClick();
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3016, "1");
        }
        else if (type == "level3")
        {
            PopupController.Instance.hideWindowByName("WinTaskView");
            GameUiController.Instance.StartClick();
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3018, "1");
        }
        else if (type == "level4")
        {
            PopupController.Instance.hideWindowByName("WinTaskView");
            GameUiController.Instance.StartClick();
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3020, "1");
        }
    }

    private void GetAward()
    {
        // The task is marked claimed in both the model and this row before any animation, so a
        // second tap meets status 2 and only shows the tip.
        WinTaskModel.Instance.getTaskDataByTag(type).Status = 2;
        status = 2;
        getBtn.interactable = false;
        if (type == WinTaskModel.task_One)
        {
            MoneyController.Instance.MoneyFlyByCount(10, Vector2.zero, 0f, () =>
            {
                // Coins scale with the player's unlocked level, for example Level 5 gives 100*5 +
                // 100 = 600. The refresh after crediting hides the now-claimed row.
                int money = 100 * GameData.Instance.PlayerData.Level + 100;
                MoneyController.Instance.ChangeCoin(money);
                initUI();
            }, MoneyModel.Instance.Main_coin_icon_pos);
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3022, "1");
        }
        else if (type == WinTaskModel.task_Two)
        {
            MoneyController.Instance.MoneyFlyByCount(10, Vector2.zero, 0f, () =>
            {
                int money = 100 * GameData.Instance.PlayerData.Level + 100;
                MoneyController.Instance.ChangeCoin(money);
                initUI();
            }, MoneyModel.Instance.Main_coin_icon_pos);
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3023, "1");
        }
        else if (type == WinTaskModel.task_Three)
        {
            GetProg(1);
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3011, "1");
        }
        else if (type == WinTaskModel.task_Four)
        {
            GetProg(2);
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3013, "1");
        }
        else if (type == WinTaskModel.task_Five)
        {
            GetProg(3);
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3015, "1");
        }
        else if (type == WinTaskModel.task_Six)
        {
            // level2 unlocks boss 5004 outright instead of adding progress.
            NetController.Instance.UnlockBoss("5004");
            PopupController.Instance.showWindowByName("WinGetMonsterView", new object[] { 5004 });
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3017, "1");
        }
        else if (type == "level3")
        {
            GetProg(2);
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3019, "1");
        }
        else if (type == "level4")
        {
            GetProg(2);
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_3021, "1");
        }
    }

    /// <summary>
    /// Adds `count` points to boss 5006. When progress then equals exactly 10 the boss is unlocked
    /// and shown; otherwise a fragment popup reports the points gained. The row is redrawn either
    /// way.
    /// </summary>
    public void GetProg(int count = 0)
    {
        //检测boss进度
        //1.boss所在进度+1,如果进度满了，则显示boss已解锁
        //2.boss未完全解锁则提示xx boss解锁中
        NetController.Instance.AddBossProg("5006", count);
        if (GameData.Instance.BossData["5006"].Lock_prog == 10)
        {
            PopupController.Instance.showWindowByName("WinGetMonsterView", new object[] { 5006 });
            NetController.Instance.UnlockBoss("5006");
        }
        else
        {
            PopupController.Instance.showWindowByName("WinGetMonsterDebris", new object[] { 5006, count });
        }
        initUI();
    }
}
