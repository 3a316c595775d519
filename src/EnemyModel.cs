/*
 * Singleton data for enemies: the parsed spawn groups, the cached canvas size and plane layer mask
 * used for UI-to-world spawning, and the current attack mode string. Date is a plain x, y, z spawn
 * point filled from level and wave JSON.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 敌人怪物相关
/// </summary>
public class EnemyModel
{
    private static readonly EnemyModel instance = new EnemyModel();

    private EnemyModel() { }
    public static EnemyModel Instance
    {
        get { return instance; }
    }

    #region 变量

    private Vector2 uisize;//获取ui刻度
    /// <summary>
    /// Holds a LayerMask bitmask, not a layer index.
    /// </summary>
    private int plane_layer;//射线层
    private string attack_type;//攻击模式

    /// <summary>
    /// Cleared before each level load; endless waves are kept separately in EndlessModel.
    /// </summary>
    private Dictionary<string, List<Date>> enemy_pos_arr = new Dictionary<string, List<Date>>();//每次出怪数据
    public Dictionary<string, List<Date>> Enemy_pos_arr { get => enemy_pos_arr; set => enemy_pos_arr = value; }
    #endregion
    public Vector2 Uisize { get => uisize; set => uisize = value; }
    public int Plane_layer { get => plane_layer; set => plane_layer = value; }
    public string Attack_type { get => attack_type; set => attack_type = value; }
}

/// <summary>
/// 出怪坐标
/// </summary>
public class Date
{
    public float x;
    public float y;
    public float z;
}
