/*
 * Plain holder for one boss's settings: a string id, a level, a locked flag, and attack power,
 * attack distance and attack speed. Each property reads or writes its private field directly with
 * no checks, so zero, negative or null values are stored exactly as given.
 */
using UnityEngine;

/// <summary>
/// boss数据
/// </summary>
public class BossData  
{
    private string id;
    private int lv;
    private bool is_lock;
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

    /// <summary>
    /// Only stores the flag; nothing in this class acts on it.
    /// </summary>
    public bool Is_lock
    {
        get
        {
            return is_lock;
        }

        set
        {
            is_lock = value;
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
