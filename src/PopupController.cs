/*
 * Forwards window open, close and component lookup requests to the PopupView found in the scene.
 * OnSetUp must run first, because popup_view stays null until then.
 */
using System;
using UnityEngine;

public class PopupController
{
    private PopupView popup_view;

    private PopupController() { }

    public static PopupController Instance
    {
        get
        {
            return instance;
        }
    }

    static readonly PopupController instance = new PopupController();

    #region 弹出窗口控制

    //界面初始化
    public void OnSetUp()
    {
        popup_view = GameObject.Find("game/PopupView").GetComponent<PopupView>();
        popup_view.Init();
    }

    //根据窗口名称打开窗口
    //传参/回调/动画
    public void showWindowByName(string name = null, object[] args = null, string pagername = null, Action callback = null, bool isAnim = true, System.Action animCall = null)
    {
        popup_view.showWindowByName(name, args, pagername, callback, isAnim, animCall);
    }

    //根据窗口名称关闭窗口
    public void hideWindowByName(string name = null)
    {
        // Closing the common result window also stops its fireworks. Every close refreshes the
        // task and boss red markers before the view hides the window.
        if (name == PopupTags.WinCommonResult)
        {
            EffectControl.Instance.ClosefireWork();
        }
        GameUiController.Instance.initTaskRed();
        GameUiController.Instance.initBossRed();
        popup_view.hideWindowByName(name);
    }

    //获取脚本
    public T postMethode<T>(string name) where T : Component
    {
        return popup_view.postMethode<T>(name);
    }

    #endregion
}
