/*
 * Holds one level's upgrade settings: the level, its coin cost and three float amounts. Each
 * property stores its value unchecked.
 */
using UnityEngine;

public class LnkUpConfig 
{
    private int lv;
    /// <summary>
    /// Int, unlike the amounts, so a coin cost cannot hold a fraction.
    /// </summary>
    private int up_coin;
    private float ink_amout; // 最大数量
    private float up_amout; // 每次增加数量
    private float max_amout; // 最大值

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

    public int Up_coin
    {
        get
        {
            return up_coin;
        }

        set
        {
            up_coin = value;
        }
    }

    public float Ink_amout
    {
        get
        {
            return ink_amout;
        }

        set
        {
            ink_amout = value;
        }
    }

    public float Up_amout
    {
        get
        {
            return up_amout;
        }

        set
        {
            up_amout = value;
        }
    }

    public float Max_amout
    {
        get
        {
            return max_amout;
        }

        set
        {
            max_amout = value;
        }
    }
}
