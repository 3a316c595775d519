/*
 * Holds the player's progress and persists part of it: assigning Coin, Use_boss_id, Level, Ink_lv,
 * Soldiers_lv, Castle_lv or Total_level writes the new value to PlayerPrefs at once. Nothing here
 * reads PlayerPrefs back, so the initial values (level 1, coin 1000, total level 200) hold until a
 * caller assigns loaded ones. The three advance levels are kept in memory only.
 */
using UnityEngine;

public class PlayerData 
{
    private int use_boss_id;
    private int level = 1;
    private float coin = 1000;
    private int ink_lv = 1;
    private int soldiers_lv = 1;
    private int castle_lv = 1;
    private int total_level = 200;
    private int ink_advace_lv = 1;
    private int soldies_advace_lv = 1;
    private int castle_advace_lv = 1;

    public float Coin
    {
        get { return coin; }
        set
        {
            coin = value;
            // Every assignment writes, even when the value is unchanged, and the initializer 1000
            // is stored only once Coin is assigned.
            PlayerPrefs.SetFloat("coinbflbh", this.coin); // 金币
        }
    }
    public int Use_boss_id
    {
        get { return use_boss_id; }
        set
        {
            use_boss_id = value;
            PlayerPrefs.SetInt("use_boss_idbflbh", this.use_boss_id); // 当前使用的bossId
        }
    }
    public int Level {
        get { return level; }
        set
        {
            level = value;
            PlayerPrefs.SetInt("levelbflbh", this.level);
        }
    }
    
    public int Ink_lv {
        get { return ink_lv; }
        set
        {
            ink_lv = value;
            PlayerPrefs.SetInt("ink_lvbflbh", this.ink_lv);
        }
    }
    
    public int Soldiers_lv {
        get { return soldiers_lv; }
        set
        {
            soldiers_lv = value;
            // The key begins with soldier_lv and not soldiers_lv, so code reading it back must use
            // this exact string.
            PlayerPrefs.SetInt("soldier_lvbflbh", this.soldiers_lv);
        }
    }
    public int Castle_lv {
        get { return castle_lv; }
        set
        {
            castle_lv = value;
            PlayerPrefs.SetInt("castle_lvbflbh", this.castle_lv);
        }
    }
    public int Total_level {
        get { return total_level; }
        set
        {
            total_level = value;
            PlayerPrefs.SetInt("total_levelbflbh", this.total_level);
        }
    }


    /// <summary>
    /// No PlayerPrefs write, so this and the two advance levels below reset to 1 whenever a new
    /// PlayerData is made.
    /// </summary>
    public int Soldies_advace_lv
    {
        get
        {
            return soldies_advace_lv;
        }

        set
        {
            soldies_advace_lv = value;
        }
    }

    public int Ink_advace_lv
    {
        get
        {
            return ink_advace_lv;
        }

        set
        {
            ink_advace_lv = value;
        }
    }

    public int Castle_advace_lv
    {
        get
        {
            return castle_advace_lv;
        }

        set
        {
            castle_advace_lv = value;
        }
    }
}
