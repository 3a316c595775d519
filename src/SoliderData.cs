/*
 * Plain holder for one soldier's id, level and attack stats, with the same fields as BossData
 * except the locked flag. Properties pass values straight to and from private fields with no
 * validation, so any value, including null or negative ones, is kept as given.
 */
using UnityEngine;

/// <summary>
/// 士兵信息
/// </summary>
public class SoliderData
{
    private string id;
    private int lv;
    private float atk;
    private float atk_dis;
    private float atk_speed;

    public string Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public int Lv
    {
        get
        {
            return lv;
        }

        set
        {
            lv = value;
        }
    }

    public float Atk
    {
        get
        {
            return atk;
        }

        set
        {
            atk = value;
        }
    }

    public float Atk_dis
    {
        get
        {
            return atk_dis;
        }

        set
        {
            atk_dis = value;
        }
    }

    public float Atk_speed
    {
        get
        {
            return atk_speed;
        }

        set
        {
            atk_speed = value;
        }
    }
}
