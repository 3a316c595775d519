/*
 * Draws each upgrade box and handles its clicks. initBox, called by MainUpController, picks the
 * pay or ad look, writes the level and cost, and stores the click mode and cost in MainUpModel.
 * The three click handlers read these back and pass them to UpClick, which either deducts coins or
 * plays a rewarded ad before running the handler's action. Each action raises one base level,
 * updates the advance level, refreshes the boxes, plays the upgrade sound and reports the change
 * through NetController.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainUpView : MonoBehaviour
{
    public GameObject[] up_box_list;
    public Sprite[] arrowArr;
    public Sprite[] btnArr;
    private MainUpController mainUp_control;
    private MainUpModel mainUp_model;

    public void Init()
    {
        mainUp_control = MainUpController.Instance;
        mainUp_model = MainUpModel.Instance;
    }

    public void initBox(int index, int lv, int up_coin, bool is_up)
    {
        GameObject fa = up_box_list[index];
        GameObject lv_lab = fa.transform.Find("lv_lab").gameObject;
        GameObject money_lab = fa.transform.Find("money_lab").gameObject;
        GameObject adBox = fa.transform.Find("adBox").gameObject;
        GameObject upgrade = fa.transform.Find("upgrade").gameObject;
        // Mode 0 pays with coins and mode 1 plays an ad; at the maximum level it is overwritten
        // with 2 further down.
        mainUp_model.Click_type[index] = is_up ? 0 : 1;
        if (is_up)
        {
            adBox.SetActive(false);
            fa.GetComponent<Image>().sprite = btnArr[0];
            upgrade.GetComponent<Image>().sprite = arrowArr[0];
            money_lab.SetActive(true);
        }
        else
        {
            adBox.SetActive(true);
            fa.GetComponent<Image>().sprite = btnArr[1];
            upgrade.GetComponent<Image>().sprite = arrowArr[1];
            money_lab.SetActive(false);
        }
        Debug.Log("lv_lab " + lv_lab.activeSelf + "money_lab " + money_lab.activeSelf + "adBox  " + adBox.activeSelf);
        int advanceLv = 0;
        if (index == 0)
        {
            advanceLv = GameData.Instance.PlayerData.Ink_advace_lv;
            Debug.Log("advanceLv " + advanceLv);
            // Advance levels are read as 1-based: advance level 2 reads Advanced_arr[1], so the
            // stored value must be at least 1.
            advanceLv = GameData.Instance.Advanced_arr[advanceLv - 1];
        }
        else if (index == 1)
        {
            advanceLv = GameData.Instance.PlayerData.Soldies_advace_lv;
            Debug.Log("advanceLv " + advanceLv);
            advanceLv = GameData.Instance.Advanced_arr[advanceLv - 1];
        }
        else if (index == 2)
        {
            advanceLv = GameData.Instance.PlayerData.Castle_advace_lv;
            Debug.Log("advanceLv " + advanceLv);
            advanceLv = GameData.Instance.Advanced_arr[advanceLv - 1];
        }
        mainUp_model.Up_coin_arr[index] = up_coin;
        // Only the soldier and castle boxes show the cap from Advanced_arr, as in Lv:12/20; the
        // ink box shows its level alone.
        if (index != 0) {
            lv_lab.GetComponent<Text>().text = "Lv:" + lv + "/" + advanceLv;
        } else {
            lv_lab.GetComponent<Text>().text = "Lv:" + lv;
        }
        money_lab.GetComponent<Text>().text = up_coin + "币";
		//满级
		if(lv >= 900) {
			// From level 900 up, the box shows MAX, clears the cost and switches to mode 2, so
			// clicks do nothing.
			lv_lab.GetComponent<Text>().text = "MAX";
			money_lab.GetComponent<Text>().text = "";
			mainUp_model.Click_type[index] = 2;
		}
    }

    /// <summary>
    /// 玩家点击箭塔
    /// </summary>
    public void UpClick1()
    {
        // Reads the mode and cost stored by the last initBox for this box, so initBox must have
        // filled this box first.
        int click_type = mainUp_model.Click_type[0];
        int up_coin = mainUp_model.Up_coin_arr[0];
        if (click_type == 0)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_2009);
        }
        else if (click_type == 1)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_2010);
        }
        UpClick(up_coin, click_type, () =>
        {
            // Runs only after the coins are taken or the ad callback fires. The ink advance check
            // uses the default type 1, and it runs after the boxes are redrawn.
            GameData.Instance.PlayerData.Ink_lv += 1;
            mainUp_control.checkUpDate();
            bool is_over = mainUp_model.getAllAdvanceLv();
            PlaySound(is_over);
            NetController.Instance.UpdateUserInfo("ink_lv", 1, 1);
        });
    }

    /// <summary>
    /// 玩家点击兵营按钮
    /// </summary>
    public void UpClick2()
    {
        // Before the cost is handled, this flags the upgrade click and lets GameUiController
        // update which UI is active.
        GameUiModel.Instance.IsClickUpgrade = true;
        GameUiController.Instance.CheckUiActive();
        int click_type = mainUp_model.Click_type[1];
        int up_coin = mainUp_model.Up_coin_arr[1];
        if (click_type == 0)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_2011);
        }
        else if (click_type == 1)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_2012);
        }
        UpClick(up_coin, click_type, () =>
        {
            GameData.Instance.PlayerData.Soldiers_lv += 1;
            bool is_over = mainUp_model.getAllAdvanceLv(2);
            // The soldiers are rebuilt for the new advance level only when it rose and Is_support
            // is off. The upgrade effect then gets star 2 on an advance and 1 otherwise.
            if (is_over && !GameData.Instance.LocalData.Is_support)
            {
                BuildControl.Instance.initSoldier(GameData.Instance.PlayerData.Soldies_advace_lv);
            }
            PlaySound(is_over);
            int star = is_over ? 2 : 1;
            BuildControl.Instance.soldierUpgrade(star);
            mainUp_control.checkUpDate();
            NetController.Instance.UpdateUserInfo("solder_lv", 1, 1);
        });
    }

    /// <summary>
    /// 玩家点击堡垒
    /// </summary>
    public void UpClick3()
    {
        int click_type = mainUp_model.Click_type[2];
        int up_coin = mainUp_model.Up_coin_arr[2];
        if (click_type == 0)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_2013);
        }
        else if (click_type == 1)
        {
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_2014);
        }
        UpClick(up_coin, click_type, () =>
        {
            GameData.Instance.PlayerData.Castle_lv += 1;
            bool is_over = mainUp_model.getAllAdvanceLv(3);
            // The fort is rebuilt only when the castle advance level rose.
            if (is_over)
            {
                BuildControl.Instance.initFort(GameData.Instance.PlayerData.Castle_advace_lv);
            }
            PlaySound(is_over);
            mainUp_control.checkUpDate();
            NetController.Instance.UpdateUserInfo("castle_lv", 1, 1);
        });
    }

    /// <summary>
    /// 箭塔、兵营、主城 升级的公共方法
    /// </summary>
    private void UpClick(int up_coin, int click_type, Action action)
    {
        // Mode 0 deducts the cost through MoneyController, which also redraws the boxes, and runs
        // the action at once. Mode 1 runs the action from the ad callback whatever its arguments
        // say. Mode 2 or any other value does nothing.
        if (click_type == 0)
        {
            MoneyController.Instance.ChangeCoin(-up_coin);
            action.Invoke();
        }
        else if (click_type == 1)
        {
            AdControl.Instance.playRewardedVideoAd(0, (is_play, adtype) => action.Invoke());
        }
    }

    public void PlaySound(bool isUpgrade = false)
    {
        Debug.Log("播放音效");
        AudioControl.Instance.PlayOrStopSoundByName("upgrade",true);
    }
}
