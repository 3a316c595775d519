/// <summary>
/// Names of popup windows, each value equal to its constant's name, passed as the name argument to
/// PopupController's show and hide methods. WinCommonResult is the only tag that PopupController
/// treats specially: hiding it also stops the fireworks effect.
/// </summary>
public class PopupTags
{
    public const string WinResultView = "WinResultView";//计算结果界面

    public const string WinTaskView = "WinTaskView";//成就面板

    public const string WinSupportView = "WinSupportView";//道具面板

    public const string WinLevel = "WinLevel";//关卡战绩

    public const string WinGetMonsterView = "WinGetMonsterView";//解锁怪物

    public const string WinGetMonsterDebris = "WinGetMonsterDebris";//解锁碎片

    public const string WinOfflineView = "WinOfflineView";//离线收益

    public const string WinTeachView = "WinTeachView";//新手教学

    public const string WinBossView = "WinBossView";//BOSS界面

    public const string WinPause = "WinPause";//暂停

    public const string WinAward = "WinAward";//奖励选择

    public const string WinEndLessResult = "WinEndLessResult";//无尽模式结算

    public const string WinCommonResult = "WinCommonResult";//普通结算

    public const string WinGameMaster = "WinGameMaster";//游戏开关
}
