/*
 * Holds the seven-day sign-in state as one singleton: the list of day entries and the current day
 * number. Its lookups find the entry whose Day matches the current day and report its position or
 * its claim state, which WinTaskView uses to enable sign buttons and record a claim. WinSignData
 * and WinSignList are plain containers for that data.
 */
using System.Collections.Generic;
using UnityEngine;

public class WinSignModel
{
    private static readonly WinSignModel instance = new WinSignModel();

    public static WinSignModel Instance
    {
        get { return instance; }
    }

    // 初始化签到数据
    private WinSignData _winSignData = new WinSignData();
    public WinSignData winSignData
    {
        get { return _winSignData; }
        set { _winSignData = value; }
    }

    private WinSignModel() { }

    /// <summary>
    /// Returns the list index of the current day's entry, or logs and returns -1 if no entry has
    /// that Day.
    /// </summary>
    public int getSignDayIndex()
    {
        int day = winSignData.Day;
        for (int i = 0; i < winSignData.Data.Count; i++)
        {
            if (winSignData.Data[i].Day == day)
            {
                return i;
            }
        }
        Debug.Log("签到数据异常");
        return -1;
    }
    /// <summary>
    /// Returns 0 (unclaimed) or 1 (claimed) for the current day's entry. A matching entry whose
    /// State parses to another number is skipped, so the result can be -1. A non-numeric State
    /// throws from int.Parse.
    /// </summary>
    public int getSignStatus()
    {
        int day = winSignData.Day;
        for (int i = 0; i < winSignData.Data.Count; i++)
        {
            if (winSignData.Data[i].Day == day)
            {
                if (int.Parse(winSignData.Data[i].State) == 0)
                {
                    return 0;
                }
                else if (int.Parse(winSignData.Data[i].State) == 1)
                {
                    return 1;
                }
            }
        }
        Debug.Log("签到数据异常");
        return -1;
    }

    /// <summary>
    /// Award type keys chosen in WinTaskView.OnDoSignBtnClick: gold on ordinary days, hero on day
    /// 7.
    /// </summary>
    public const string gold = "gold";
    public const string heros = "hero";
}

public class WinSignData
{
    private List<WinSignList> data = new List<WinSignList>();
    public List<WinSignList> Data
    {
        get { return data; }
        set
        {
            data = value;
        }
    }
    private int day = 0;
    public int Day 
    { 
        get { return day; }
        set { day = value; }
    }


}

public class WinSignList
{
    private int day = 0;
    /// <summary>
    /// Stored as text; getSignStatus parses it as 0 or 1, while WinTaskView treats any value other
    /// than "0" as signed.
    /// </summary>
    private string state;
    private string award_type;
    private string award;
    private string num = "";
    private string reward = "";
    public int Day
    {
        get { return day; }
        set { day = value; }
    }
    public string State
    {
        get { return state; }
        set { state = value; }
    }
    public string Award_type
    {
        get { return award_type; }
        set { award_type = value; }
    }
    public string Award
    {
        get { return award; }
        set { award = value; }
    }
    public string Num
    {
        get { return num; }
        set { num = value; }
    }
    public string Reward
    {
        get { return reward; }
        set { reward = value; }
    }
}
