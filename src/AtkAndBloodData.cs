/*
 * Holds fixed attack and health tables for each unit kind as private static float arrays, each
 * reachable only through a read-only static getter that hands back the array itself. Every table
 * doubles from one entry to the next, so entry i equals the first entry times 2 to the power i;
 * for example infantry attack runs 5, 10, 20, 40, so index 3 gives 5 × 8 = 40. Nothing here clamps
 * an index, so callers must keep it within each array's own length.
 */
using UnityEngine;

public class AtkAndBloodData 
{
    // 步兵的攻击力
    static float[] infantry_atk = { 5, 10, 20, 40, 80, 160, 320, 640, 1280 };
    //步兵的生命值
    static float[] infantry_blood = { 40, 80, 160, 320, 640, 1280, 2560, 5120, 10240 };
    // 弓箭手的攻击力
    static float[] bowman_atk = { 10, 20, 40, 80, 160, 320, 640, 1280, 2560 };

    // 弓箭手的生命值
    static float[] bowman_blood = { 5, 10, 20, 40, 80, 160, 320, 640, 1280 };

    // 胶囊人攻击力
    static float[] capsule_atk = { 8, 16, 32, 64, 128, 256, 512, 1024, 2048,4096 };
    // 胶囊人生命值
    static float[] capsule_blood = { 60, 120, 240, 480, 960, 1920, 3840, 7680, 15360 };

    // 个子左侧敌人攻击力
    static float[] bigman_atk = { 5, 10, 20, 40, 80, 160, 320,640,1280 };

    // 个子左侧敌人生命值
    static float[] bigman_blood = { 500, 1000, 2000, 4000, 8000, 16000, 32000, 64000,128000};

    // 小猪人攻击力
    static float[] boss1_atk = { 25, 50, 100, 200, 400, 800,1600 ,3200 ,6400};

    // 小猪人z生命值
    static float[] boss1_blood = { 300, 600, 1200, 2400, 4800, 9600, 19200,38400,76800 };

    // 爆炸箭雨生命值
    static float[] master_blood = { 320, 640, 1280, 2560, 5120, 10240, 20480, 40960, 81920 };

    // 超人攻击力
    static float[] ultraman_atk = { 30, 60, 120, 240, 480, 960, 1920, 3840, 7680,15360 };

    // 超人生命值
    static float[] ultraman_blood = { 250, 500, 1000, 2000, 4000, 8000, 16000, 32000, 64000 };

    // 木马人攻击力
    static float[] woodenHorse_atk = { 20, 40, 80, 160, 320, 640, 1280, 2560, 5120};

    // 木马人生命值
    static float[] woodenHorse_blood = { 550, 1100, 2200, 4400, 8800, 17600, 35200, 70400, 140800 };

    // 机器人攻击力
    static float[] robot_atk = { 15, 30, 60, 120, 240, 480, 960, 1920, 3840, 7680 };

    // 机器人生命值
    static float[] robot_blood = { 500, 1000, 2000, 4000, 8000, 16000, 32000, 64000, 128000 };

    // 恶魔之眼攻击力
    static float[] evil_atk = { 30, 60, 120, 240, 480, 960, 1920, 3840,7680,15360 };

    // 恶魔之眼生命值
    static float[] evil_blood = { 500, 1000, 2000, 4000, 8000, 16000, 32000, 64000, 128000};

    // 巨人之神攻击力
    static float[] giantGod_atk = { 30, 60, 120, 240, 480, 960, 1920, 3840, 7680 };

    // 巨人之神生命值
    static float[] giantGod_blood = { 500, 1000, 2000, 4000, 8000, 16000, 32000, 64000, 128000 };


    /// <summary>
    /// Returns the shared array and not a copy, so writing into the result changes infantry attack
    /// for every later reader; the same holds for each getter below.
    /// </summary>
    public static float[] Infantry_atk
    {
        get
        {
            return infantry_atk;
        }
    }

    public static float[] Infantry_blood
    {
        get
        {
            return infantry_blood;
        }
    }

    public static float[] Bowman_atk
    {
        get
        {
            return bowman_atk;
        }
    }

    public static float[] Bowman_blood
    {
        get
        {
            return bowman_blood;
        }
    }

    /// <summary>
    /// Capsule attack has ten entries (8 up to 4096) while capsule health has nine, so index 9 is
    /// valid here but throws IndexOutOfRangeException on Capsule_blood.
    /// </summary>
    public static float[] Capsule_atk
    {
        get
        {
            return capsule_atk;
        }
    }

    public static float[] Capsule_blood
    {
        get
        {
            return capsule_blood;
        }
    }

    public static float[] Bigman_atk
    {
        get
        {
            return bigman_atk;
        }
    }

    /// <summary>
    /// Health tables like this one start from a larger base: 500 doubled four times gives 8000 at
    /// index 4.
    /// </summary>
    public static float[] Bigman_blood
    {
        get
        {
            return bigman_blood;
        }
    }

    public static float[] Boss1_atk
    {
        get
        {
            return boss1_atk;
        }
    }

    public static float[] Boss1_blood
    {
        get
        {
            return boss1_blood;
        }
    }

    /// <summary>
    /// Master has a health table only; this class holds no attack table for it.
    /// </summary>
    public static float[] Master_blood
    {
        get
        {
            return master_blood;
        }
    }

    public static float[] Ultraman_atk
    {
        get
        {
            return ultraman_atk;
        }
    }

    public static float[] Ultraman_blood
    {
        get
        {
            return ultraman_blood;
        }
    }

    public static float[] WoodenHorse_atk
    {
        get
        {
            return woodenHorse_atk;
        }
    }

    public static float[] WoodenHorse_blood
    {
        get
        {
            return woodenHorse_blood;
        }
    }

    /// <summary>
    /// Robot attack, like capsule, ultraman and evil attack, has ten entries against nine in its
    /// health table.
    /// </summary>
    public static float[] Robot_atk
    {
        get
        {
            return robot_atk;
        }
    }

    public static float[] Robot_blood
    {
        get
        {
            return robot_blood;
        }
    }

    public static float[] Evil_atk
    {
        get
        {
            return evil_atk;
        }
    }

    /// <summary>
    /// Spelled Evi_blood but returns the evil_blood table, the health counterpart of Evil_atk,
    /// whose ten entries outnumber these nine.
    /// </summary>
    public static float[] Evi_blood
    {
        get
        {
            return evil_blood;
        }
    }

    public static float[] GiantGod_atk
    {
        get
        {
            return giantGod_atk;
        }
    }

    public static float[] GiantGod_blood
    {
        get
        {
            return giantGod_blood;
        }
    }
}
