/*
 * Shared identifiers for the rest of the game: gesture result names, role, boss and skill names,
 * attack and move types, pool keys, and integer codes for bullet, role and game states. Code
 * elsewhere compares against these exact values, so changing one changes behaviour wherever it is
 * matched.
 */
using UnityEngine;

public class Constants {
	/// <summary>
	/// N结果类型 字符串定义
	/// </summary>
	public const string result_Horizontal_line = "Horizontal_line";


	/// <summary>
	/// TouchView compares the recognizer's result string against these values, so only an exact
	/// match triggers a spawn or skill.
	/// </summary>
	public const string result_Vertical_line = "Vertical_line";
	public const string result_Arc_line = "Arc_line";
	public const string result_Arrow = "Arrow";
	public const string result_Circle = "Circle";
	public const string result_Vortex = "Vortex";
	#region 角色 & boss 类型定义
	//角色枚举
	public const string role_all = "all";
	//弓箭手
	public const string role_bowman = "bowman";
	//长矛兵
	public const string role_capsule = "capsule";
	//步兵
	public const string role_infantry = "infantry";

	/// <summary>
	/// CreateBossByID in TouchView uses literal strings equal to these boss values, so renaming one
	/// here does not update that switch.
	/// </summary>
	public const string role_bigman = "bigMan";
	//龙
	public const string boss_dragon = "dragon";
	public const string role_ultraman = "ultraman";
	//木马
	public const string  role_woodenHorse = "role_woodenHorse";
	//机器人
	public const string role_robot = "robot";
	//邪神
	public const string role_evil = "role_evil";
	//巨神族
	public const string role_giantGod = "role_giantGod";
	#endregion
	#region 技能类型定义
	//旋风
	public const string skill_vortex = "skill_vortex";
	//流星
	public const string skill_meteorite = "skill_meteorite";
	#endregion
	#region 攻击类型定义
	//攻击类型
	public const string atk_type_all = "all";
	//弓箭手
	public const string atk_type_bowman = "bowman";
	//长矛兵
	public const string atk_type_capsule = "capsule";
	//步兵
	public const string atk_type_infantry = "infantry";
	#endregion
	#region 移动类型定义
	// 移动类型
	public const string move_type_ground = "ground";
	/// <summary>
	/// Attack types reuse the same strings as the matching role constants, such as "all" and
	/// "bowman".
	/// </summary>
	public const string move_type_air = "air";
	#endregion
	#region 子弹类型定义
	//子弹
	public const string bullet_arrow = "bullet_arrow";
	/// <summary>
	/// Bullet state codes run 1 to 3 and must stay distinct from each other.
	/// </summary>
	public const int bullet_move = 1;

	public const int bullet_wait= 2;

	public const int bullet_des= 3;
    #endregion
	#region 角色状态定义
	//角色移动状态
	public const int role_status_create = 1;

	/// <summary>
	/// Role status codes skip 4, so code that walks them as a contiguous range would meet a gap.
	/// </summary>
	public const int role_status_find= 2;

	public const int role_status_move= 3;

	public const int role_status_atk= 5;

	public const int role_status_wait= 6;

	public const int role_status_die = 7;
 #endregion
	#region 游戏状态
	/// <summary>
	/// TouchView accepts drawing input only while the game status equals draw (2) or atk (3).
	/// </summary>
	public const int game_status_init = 1;
	public const int game_status_draw = 2;
	public const int game_status_atk = 3;
	public const int game_status_pause = 4;
	public const int game_status_over = 5;
	public const int game_status_guide = 6;
	/// <summary>
	/// gold is a string key placed among the integer game states.
	/// </summary>
	public const string gold = "gold";
	#endregion
	#region 节点池
	
	/// <summary>
	/// SkillView passes pool_vortex and pool_meteorite to NodePool.getObj as the keys for reusing
	/// card objects.
	/// </summary>
	public const string pool_tip = "pool_tip";
	public const string pool_coin = "pool_coin";
	public const string pool_vortex = "pool_vortex";
	public const string pool_meteorite = "pool_meteorite";
	public const string Attack_fort = "Attack_fort";
	public const string Attack_role = "Attack_role";
	#endregion
	#region 控制面板数据
	public const int game_type_pass = 1;
	public const int game_type_wujin = 2;
    #endregion
    #region 角色类型
    public const string death1 = "death1";
    public const string death2 = "death2";
    public const string death3 = "death3";
    public const string shouji = "shouji";
    public const string shengji = "shengji";
    public const string jinji = "jinji";
    public const string fortBoom = "fortBoom";
    public const string targetBoom = "targetBoom";
	#endregion
}
