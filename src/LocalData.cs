/*
 * Keeps session flags and three advance levels in memory only; unlike PlayerData, none of its
 * setters writes to PlayerPrefs, so nothing here survives a restart. Properties read and write
 * their fields directly.
 */
using UnityEngine;

public class LocalData 
{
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

    /// <summary>
    /// All six flags start false until a caller sets them.
    /// </summary>
    private bool is_support;
    private bool guideIsOver;  // 引导是否结束
    private bool gameIsStart; // 游戏是否开始
    private bool isToMain;
    private bool isThird;
    private bool gameMaster;

    /// <summary>
    /// These start at 5, whereas PlayerData's fields with the same names start at 1; nothing in
    /// either class links the two.
    /// </summary>
    private int ink_advace_lv = 5;
    private int soldies_advace_lv = 5;
    private int castle_advace_lv = 5;

    public bool Is_support
    {
        get { return is_support; }
        set { is_support = value; }
    }

    public bool GuideIsOver
    {
        get { return guideIsOver; }
        set { guideIsOver = value; }
    }
    public bool GameIsStart
    {
        get { return gameIsStart; }

        set { gameIsStart = value; }
    }

    public bool IsToMain
    {
        get { return isToMain; }

        set { isToMain = value; }
    }

    public bool IsThird
    {
        get { return isThird; }

        set { isThird = value; }
    }

    public bool GameMaster
    {
        get
        {
            return gameMaster;
        }

        set
        {
            gameMaster = value;
        }
    }
}
