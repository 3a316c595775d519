/*
 * Singleton facade that forwards play, stop and volume requests to the AudioView component in the
 * scene. OnSetup must run first: it finds the view by object name and starts looping background
 * music, and every other method dereferences that view.
 */
using UnityEngine;
public class AudioControl
{
    public static AudioControl Instance => instance;
    private static readonly AudioControl instance = new AudioControl();
    private AudioView audioView;
    private AudioControl() { }
    public void OnSetup() 
    {        
        audioView = GameObject.Find("AudioView").GetComponent<AudioView>();
        PlayOrStopMusicByName(true, AudioTag.BGM, true);
    }
    public void PlayOrStopSoundByName(string name,bool isShow=true,GameObject obj=null,bool loop = false, bool isUI = true)
    {
        audioView.PlayOrStopSoundByName( name, isShow, obj, loop,true);     
    }

    /// <summary>
    /// Defaults to loop false here, while the view's own default is true, so music started through
    /// this facade without a loop argument plays once.
    /// </summary>
    public void PlayOrStopMusicByName(bool isShow = true, string name = "BGM",bool loop=false)
    {
        audioView.PlayOrStopMusicByName(isShow, name,loop);
    }

    public void changeMusicVolume()
    {
        audioView.changeMusicVolume();
    }

    public void changeMusicState()
    {
        audioView.changeMusicVolume();
    }
}

/// <summary>
/// Names of clip files that AudioView.GetClip loads from Resources under Audio/. heighten holds the
/// same value as upgrade, so both play one clip.
/// </summary>
public class AudioTag
{
    //背景
    public const string BGM = "bgm";
    //打开面板
    public const string WinOpen = "WinOpen";
    //关闭面板
    public const string WinClose = "WinClose";
    //升级
    public const string upgrade = "upgrade";
    //提升
    public const string heighten = "upgrade";
    //胜利
    public const string victory = "victory";
    //失败
    public const string fail = "fail";
    //战斗声音
    public const string battle = "battle";
    //Boss战斗
    public const string bossFight = "bossFight";
    //倒计时
    public const string countDown = "countDown";
    //小兵死亡1
    public const string death1 = "death1";
    //小兵死亡2
    public const string death2 = "death2";
    //要塞破坏
    public const string destroy = "destroy";
    //洋流技能
    public const string breath = "breath";
    //投掷技能
    public const string thrower = "throw";
    //飞踢技能
    public const string kick = "kick";
    //自旋技能
    public const string spin = "spin";
    //收割技能
    public const string reaper = "reaper";
    //第一关卡狂锤技能
    public const string hammer = "hammer";
    //闪电技能
    public const string lightning = "lightning";
    //尖刺树技能
    public const string spike = "spike";
    //第二关击打技能
    public const string hit = "hit";
    //抽卡
    public const string draw = "draw";

}
