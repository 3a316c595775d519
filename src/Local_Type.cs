/// <summary>
/// Local type.
/// </summary>
public class Local_Type
{
    /// <summary>
    /// Each key name is the plain name followed by a shared suffix. The trailing comments give each
    /// key's meaning.
    /// </summary>
    public const string level = "levelbflbh";//关卡
    public const string coin = "coinbflbh";//金币
    public const string ink_lv = "ink_lvbflbh";//墨水等级
    public const string soldier_lv = "soldier_lvbflbh";//士兵等级
    public const string castle_lv = "castle_lvbflbh";//城堡等级
    public const string use_boss_id = "use_boss_idbflbh";//已经使用boss等级
    public const string total_level = "total_levelbflbh";//历史最高关卡
    public const string result_Count = "result_Countbflbh";//识别次数
    public const string isClickUpgrade = "isClickUpgradebflbh";//是否点击升级按钮，只执行第一次
    public const string isClickEndLess = "isClickEndLessbflbh";//是否点击无尽模式，只执行第一次
    public const string isClickStart = "isClickStartbflbh";//是否点击开始游戏，只执行第一次
}
