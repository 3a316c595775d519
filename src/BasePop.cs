/*
 * Base for popup windows: onShow keeps the caller's arguments, page name and callback for
 * subclasses, and onEnter and onExit play the window open and close sounds.
 */
using UnityEngine;

public class BasePop : MonoBehaviour
{
    protected object args;
    protected System.Action callback;
    protected string pagername;

    //界面载入
    public virtual void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {
        // The base ignores isAnim, and the array is kept only as a plain object, so subclasses
        // must cast it back before use.
        this.args = args;
        this.pagername = pagername;
        this.callback = callback;
    }

    //界面隐藏
    public virtual void onHide()
    {
    }

    public virtual void onEnter()
    {
        AudioControl.Instance.PlayOrStopSoundByName("WinOpen", true);
    }

    public virtual void OnPause()
    {
    }

    public virtual void OnResume()
    {
    }

    public virtual void onExit()
    {
        AudioControl.Instance.PlayOrStopSoundByName("WinClose", true);
    }
}
