/*
 * Singleton state for the forts: the player's fort blood, whether each of the two targets is
 * destroyed, and references to the player fort, the enemy fort and the two targets, which
 * FortController and EnemyController read. BgeinData resets blood and flags at game start.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 主堡相关
/// </summary>
public class FortModel
{
    private static readonly FortModel instance = new FortModel();

    private FortModel() { }
    public static FortModel Instance
    {
        get { return instance; }
    }

    public void BgeinData()
    {
        int fort_level = GameData.Instance.PlayerData.Castle_lv;
        // Uses the same formula as FortItem for indices 1 and 4; castle level 2 gives 525.
        Fort_blood = 25 * fort_level + 475;
        Left_is_des = false;
        Right_is_des = false;
    }


    #region 数据
    /// <summary>
    /// Set by FortController when a target dies; EnemyController then stops choosing that target.
    /// </summary>
    private bool left_is_des;
    private bool right_is_des;
    private float fort_blood;

    public bool Left_is_des { get => left_is_des; set => left_is_des = value; }
    public bool Right_is_des { get => right_is_des; set => right_is_des = value; }
    public float Fort_blood { get => fort_blood; set => fort_blood = value; }
    #endregion

    private GameObject gameSelfFort;
    private GameObject gameEnemyFort;

    private GameObject gameSelfFortTargetOne;
    private GameObject gameSelfFortTargetTwo;

    public GameObject GameSelfFort { get => gameSelfFort; set => gameSelfFort = value; }
    public GameObject GameEnemyFort { get => gameEnemyFort; set => gameEnemyFort = value; }
    public GameObject GameSelfFortTargetOne { get => gameSelfFortTargetOne; set => gameSelfFortTargetOne = value; }
    public GameObject GameSelfFortTargetTwo { get => gameSelfFortTargetTwo; set => gameSelfFortTargetTwo = value; }
}
