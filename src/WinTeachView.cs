/*
 * A popup that lists the tutorial videos: on show it builds the video items once, then records
 * whether it was opened from gameplay so that closing it also closes the pause window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
public class WinTeachView : BasePop
{
    //---------------------------------------------------------------------
    // PUBLIC PROPERTIES
    //---------------------------------------------------------------------
    [Tooltip("视频的预制体")] public GameObject videoItem;
    [Tooltip("预制体的父节点")] public GameObject content;
    [Tooltip("音频数组")] public VideoClip[] videoClips;
    //---------------------------------------------------------------------
    // PRIVATE VARIABLES
    //---------------------------------------------------------------------
    private bool isGameToTeach;
    /** 是否胜利 */
    private bool isWin;
    /** 是否已经布置【只会生成一次】 */
    private bool isPost;
    public override void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {
        initUI();
        if (args != null)
        {
            // args[0] must be a bool or the cast throws; with null args the flag keeps its
            // previous value.
            isGameToTeach = (bool)args[0];
        }
    }
    public void initUI()
    {
        if (!isPost)
        {
            // Clips and titles are read at the same index, so with teachCount 6, videoClips needs
            // entries 0 to 5.
            for (int i = 0; i < WinTeachModel.Instance.teachCount; i++)
            {
                GameObject obj = GameObject.Instantiate(videoItem);
                obj.SetActive(true);
                obj.transform.SetParent(content.transform, false);
                obj.GetComponent<WinTeachItem>().init(videoClips[i], WinTeachModel.Instance.TitleArray[i]);
            }
            // Later shows reuse these items instead of adding another set.
            isPost = true;
        }
    }

    //关闭按钮
    public void OnCloseBtnClick()
    {
        PopupController.Instance.hideWindowByName("WinTeachView");
        if (isGameToTeach)
        {
            PopupController.Instance.postMethode<WinPause>("WinPause").CloseWin();
        }
        // This reset stops a later show with null args from closing the pause window again.
        isGameToTeach = false;
    }
}
