/*
 * Manages a fixed set of popup windows, loaded once from Resources under WinPop and kept inactive
 * under parent. Opening a window pushes it on a stack, pauses the window below, raises it and the
 * shared mask in sibling order, and shows the matching ad kind. Closing pops the top window,
 * resumes the next one and hides ads. Init must run before any show or hide call, since it builds
 * the name-to-window map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class PopupView : MonoBehaviour
{
    private PopupController popup_control;
    [Tooltip("弹窗的遮罩")] public GameObject viewer;//遮罩
    [Tooltip("弹窗的父节点")] public GameObject parent;//弹窗父节点
    private bool _initialize = false;
    private Dictionary<string, BasePop> childMap = new Dictionary<string, BasePop>();
    /// <summary>
    /// The top of the stack is the visible window; the ones below are paused.
    /// </summary>
    private Stack<BasePop> openMap = new Stack<BasePop>();
    /// <summary>
    /// Next sibling index for a window, with the mask placed one below it. It starts at 1 after
    /// init, so the first window sits at 1 and the mask at 0.
    /// </summary>
    private int z_index = 0;

    public GameObject renderCamera;

    /// <summary>
    /// Each name needs a prefab under Resources/WinPop carrying a BasePop; all of them are
    /// instantiated in initPager.
    /// </summary>
    private string[] win_pop = new string[]
    {
        "WinResultView",//结算弹窗
        "WinTaskView",//任务
        "WinSupportView",//战队
        "WinLevel",//关卡选择
        "WinGetMonsterView",//抽奖
        "WinOfflineView",//离线奖励
        "WinTeachView",//图鉴
        "WinBossView",//boss模式
        "WinPause",//暂停界面
        "WinAward",//奖励界面
        "WinEndLessResult",//无尽模式结算界面
        "WinCommonResult",//基础模式结算界面
        "WinGetMonsterDebris",//抽奖碎片
        "WinGameMaster",//游戏大师
    };

    public void Init()
    {
        popup_control = PopupController.Instance;
        initPager();
        renderCamera.SetActive(false);
    }

    /// <summary>
    /// Runs only once; a duplicate name in win_pop would make Dictionary.Add throw.
    /// </summary>
    void initPager()
    {
        if (!_initialize)
        {
            for (int i = 0; i < win_pop.Length; i++)
            {
                string name = win_pop[i];
                BasePop pager = createWindow(name, parent);
                childMap.Add(name, pager);
            }
            openMap = new Stack<BasePop>();
            _initialize = true;
            viewer.SetActive(false);
            z_index = 1;
        }
    }
    #region 首页广告弹出
    //银幕出现的页面广告数组
    List<string> bannerArr = new List<string>()
    {
        "WinTaskView",//任务
        "WinTeachView",//图鉴
        "WinLevel",//关卡选择
        "WinBossView",//boss模式
        "WinCommonResult",//结算面板
        "WinResultView",//挑战结算面板
        "WinEndLessResult",//无尽挑战结算面板
    };
    #endregion

    #region 信息流广告
    List<string> informationArr = new List<string>()
    {
        "WinOfflineView",//离线奖励
        "WinAward",//抽奖获得奖励
        "WinGetMonsterView",//获得怪物
        "WinPause",//暂停
    };
    #endregion

    #region 银幕广告出现的页面
    /// <summary>
    /// Empty, so checkIsShow with type 3 is false for every name and showWindowByName never
    /// requests an interstitial.
    /// </summary>
    List<string> interstitialArr = new List<string>()
    {

    };
    #endregion

    #region 打开界面
    /// <summary>
    /// Unknown names return null, and a window that is already open is returned without reordering.
    /// Otherwise the current top is paused and the mask and window are shown. With isAnim the
    /// window scales from 0.1 to 1 over 0.2 s, then animCall runs. onShow and onEnter run before
    /// the push.
    /// </summary>
    public GameObject showWindowByName(string name = null, object[] args = null, string pagername = null, Action callback = null, bool isAnim = false, Action animCall = null)
    {
        if (childMap.ContainsKey(name))
        {
            BasePop dialog = childMap[name];
            if (dialog.gameObject.activeSelf)
            {
                Debug.Log("当前弹窗已打开");
                return dialog.gameObject;
            }
            if (openMap.Count > 0)
            {
                openMap.Peek().OnPause();
            }
            viewer.SetActive(true);
            dialog.gameObject.SetActive(true);
            //是否动画
            if (isAnim)
            {
                dialog.transform.localScale = new Vector3(0.1f, 0.1f, 1);
                dialog.transform.DOScale(new Vector3(1f, 1f, 1), 0.2f).OnComplete(delegate ()
                {
                    if (animCall != null)
                    {
                        animCall();
                    }
                });
            }
            else
            {
                dialog.transform.localScale = new Vector3(1f, 1f, 1);
            }

            // With one window open z_index is 2: the new window goes to sibling 2 and the mask to
            // 1, above the first window.
            dialog.transform.SetSiblingIndex(z_index);
            viewer.transform.SetSiblingIndex(z_index - 1);

            dialog.GetComponent<BasePop>().onShow(args, pagername, callback);
            dialog.GetComponent<BasePop>().onEnter();
            z_index++;
            openMap.Push(dialog);
            // If a name is in both lists, the banner wins; each open switches at most one ad kind.
            bool is_banner = checkIsShow(name, 1);
            bool is_information = checkIsShow(name, 2);
            bool is_interstitial = checkIsShow(name, 3);
            if(is_banner)
            {
                AdControl.Instance.hideInfomationFlow();
                AdControl.Instance.showBanner();
            }
            else if(is_information)
            {
                AdControl.Instance.hideBanner();
                AdControl.Instance.showInfomationFlow();
            }
            else if(is_interstitial)
            {
                AdControl.Instance.showScreenInsertion();
            }
            return dialog.gameObject;
        }
        return null;
    }
    #endregion
    #region 隐藏界面
    public void hideWindowByName(string name)
    {
        // Runs onExit then onHide on the closed window and lowers z_index. An empty stack resets
        // z_index to 1 and hides the mask and render camera; otherwise the new top resumes and the
        // mask moves just below it.
        if (openMap.Count <= 0)
        {
            Debug.Log("当前没有打开的弹窗");
            return;
        }
        if (childMap.ContainsKey(name))
        {
            if (!childMap[name].gameObject.activeSelf)
            {
                Debug.Log("当前弹窗已关闭");
                return;
            }
            // The name above only checks that the named window is open; the window closed here is
            // the top of openMap.
            BasePop dialog = openMap.Pop();
            dialog.onExit();
            dialog.onHide();
            dialog.gameObject.SetActive(false);
            z_index--;
            if (openMap.Count <= 0)
            {
                z_index = 1;
                viewer.SetActive(false);
                renderCamera.SetActive(false);
            }
            else
            {
                BasePop peekDialog = openMap.Peek();
                peekDialog.OnResume();
                peekDialog.transform.SetSiblingIndex(z_index);
                viewer.transform.SetSiblingIndex(z_index-1);
                viewer.SetActive(true);
            }

            AdControl.Instance.hideBanner();
            AdControl.Instance.hideInfomationFlow();
            // Ads are hidden now and again after a 0.8 s DOTween timer, so an ad shown within that
            // time is hidden as well.
            float i = 0f;
            DOTween.To(() => i, x => i = x, 3.5f, (float)0.8).OnComplete(delegate ()
            {
                AdControl.Instance.hideBanner();
                AdControl.Instance.hideInfomationFlow();
            });
        }
    }
    #endregion

    #region 创建
    /// <summary>
    /// Instantiates the prefab inactive under parent at the local origin and returns its BasePop;
    /// passing false to SetParent keeps the prefab's local values.
    /// </summary>
    private BasePop createWindow(string name, GameObject parent)
    {
        GameObject window = (GameObject)GameObject.Instantiate(Resources.Load("WinPop/" + name));
        window.transform.SetParent(parent.transform, false);
        window.SetActive(false);
        window.transform.localPosition = new Vector2(0, 0);
        return window.GetComponent<BasePop>();
    }


    /// <summary>
    /// Returns the component of type T on a named window, or null if the name is unknown or the
    /// component is missing; the window is not opened.
    /// </summary>
    public T postMethode<T>(string name) where T : Component
    {
        if (childMap.ContainsKey(name))
        {
            GameObject gameObject = childMap[name].gameObject;
            if (gameObject.GetComponent<T>() == null)
                return null;
            Debug.Log(gameObject.GetComponent<T>());
            return gameObject.GetComponent<T>();
        }
        return null;
    }
    #endregion
    #region 检测弹出广告类型数组类型，1横幅，2信息流，3插屏
    /// <summary>
    /// type 1 checks banner pages, 2 information-flow pages and 3 interstitial pages; any other
    /// type searches an empty list and returns false.
    /// </summary>
    private bool checkIsShow(string name, int type)
    {
        List<string> showArr = new List<string>();
        switch (type)
        {
            case 1:
                showArr = bannerArr;
                break;
            case 2:
                showArr = informationArr;
                break;
            case 3:
                showArr = interstitialArr;
                break;
        }
        if (showArr.IndexOf(name) == -1)
            return false;
        return true;
    }
    #endregion
}
