/*
 * Singleton state for endless mode: the wave JSON and parsed spawn points, the wave counter, the
 * spawn countdown, kill and skill counters, and the ad and defence timers that EndlessView.Update
 * advances. Init must receive the view before Total_des_count is assigned, because that setter
 * writes the kill label.
 */
using System.Collections.Generic;
using UnityEngine; 
public class EndlessModel
{
    private static readonly EndlessModel instance = new EndlessModel();

    private EndlessModel() { }
    public static EndlessModel Instance
    {
        get { return instance; }
    }

    #region 初始化
    private EndlessView endless_view;
    public void Init(EndlessView endlessView)
    {
        endless_view = endlessView;
    }
    public void BeginGame()
    {
        // These resets write the fields directly and bypass the Total_des_count setter, so the
        // label is not refreshed here.
        total_des_count = 0;
        // Both timers start at -3, so EndlessView's 120-second ad check fires 123 seconds after
        // BeginGame.
        defense_time = -3;
        use_skill_count = 0;
        skill_des_count = 0;
        adTime = -3;
    }
    #endregion


    #region 数据

    /// <summary>
    /// Gates EndlessView.Update; while it is false, no timers advance and no waves spawn.
    /// </summary>
    private bool is_begin;

    public Dictionary<int, string> Total_wave_date
    {
        get { return total_wave_date; }
        set { total_wave_date = value; }
    }
    public Dictionary<string, List<Date>> Wave_date
    {
        get { return wave_date; }
        set { wave_date = value; }
    }


    public int Wave_count
    {
        get { return wave_count; }
        set
        {
            wave_count = value;
        }
    }
    public bool Is_begin
    {
        get { return is_begin; }
        set { is_begin = value; }
    }
    public float Next_create_time
    {
        get { return next_create_time; }
        set { next_create_time = value; }
    }

    private float next_create_time;//下一波出怪的时间
    private int wave_count;//波数
    public int Total_des_count
    {
        get { return total_des_count; }
        set
        {
            total_des_count = value;
            // Each assignment rewrites the label; for example, 7 shows "7击杀".
            endless_view.kill_lab.text = total_des_count + "击杀";

        }
    }
    #endregion
    Dictionary<int, string> total_wave_date;//总数据

    /// <summary>
    /// EndlessController clears and refills this for each wave, so it holds only the current wave's
    /// groups.
    /// </summary>
    Dictionary<string, List<Date>> wave_date = new Dictionary<string, List<Date>>();//每次的数据

    /// <summary>
    /// These initial values apply until BeginGame resets adTime, total_des_count, defense_time,
    /// use_skill_count and skill_des_count; record_des_count is loaded by EndlessView.Init instead.
    /// </summary>
    private float adTime = 0;//关卡触发视屏广告时间
    private int total_des_count = 10;//击杀数
    public float AdTime { get => adTime; set => adTime = value; }
    public float Defense_time { get => defense_time; set => defense_time = value; }

    private float defense_time = 2000;//守塔的时间
    private int use_skill_count = 5;//使用技能的次数
    public int Use_skill_count { get => use_skill_count; set => use_skill_count = value; }
    public int Skill_des_count { get => skill_des_count; set => skill_des_count = value; }
    public int Record_des_count { get => record_des_count; set => record_des_count = value; }

    private int skill_des_count = 6;// 使用技能消灭的数量
    private int record_des_count = 11;// 记录使用技能的数量
}
