/*
 * Keeps the task lists as one singleton in three parts: day tasks, one-time tasks, and a combined
 * list built by OnSetUp. Every lookup and count update searches only the combined list, so OnSetUp
 * must run after the source lists are filled. saveTaskCount advances a task by its type tag and
 * reports it to the server; getTaskReward forwards a claim to the matching endpoint.
 */
using System.Collections.Generic;
using UnityEngine;

public class WinTaskModel
{
    private static readonly WinTaskModel instance = new WinTaskModel();

    public static WinTaskModel Instance
    {
        get { return instance; }
    }

    private WinTaskModel() { }

    #region 初始化任务数据
    /// <summary>
    /// Combined list read by WinTaskView, which binds its rows to it by index.
    /// </summary>
    private WinTaskData _winTaskData = new WinTaskData();
    public WinTaskData winTaskData 
    {
        get { return _winTaskData; }
        set { _winTaskData = value; }
    }

    private WinTaskData _winDayTaskData = new WinTaskData();
    public WinTaskData winDayTaskData
    {
        get { return _winDayTaskData; }
        set { _winDayTaskData = value; }
    }

    private WinTaskData _winDisposableTaskData = new WinTaskData();
    public WinTaskData winDisposableTaskData
    {
        get { return _winDisposableTaskData; }
        set { _winDisposableTaskData = value; }
    }


    /// <summary>
    /// Clears and then appends the day tasks before the one-time tasks. The rows in WinTaskView
    /// follow this order by index. The entries are the same objects as in the source lists.
    /// </summary>
    public void OnSetUp()
    {
        // 将winDayTaskData和winDisposableTaskData中的数据合并到winTaskData中
        Instance.winTaskData.Data.Clear();
        for (int i = 0; i < winDayTaskData.Data.Count; i++)
        {
            winTaskData.Data.Add(winDayTaskData.Data[i]);
        }
        for (int i = 0; i < winDisposableTaskData.Data.Count; i++)
        {
            winTaskData.Data.Add(winDisposableTaskData.Data[i]);
        }
    }
    #endregion

    /// <summary>
    /// Finds the task by type tag; an unknown tag does nothing. The local count rises by one
    /// regardless of `count` and never past Count, while `count` is what the server receives.
    /// Example: Count 3, Passcount 2, Status 0 becomes Passcount 3 and Status 1 and is saved; a
    /// later call leaves it unchanged and returns before saving.
    /// </summary>
    public void saveTaskCount(string tag = "", bool isDayTask = false, int count = 1)
    {
        WinTaskList taskdata = getTaskDataByTag(tag);
        if(taskdata == null)
        {
            return;
        }
        bool isAdd = taskdata.Passcount < taskdata.Count;
        if (isAdd)
        {
            taskdata.Passcount += 1;
        }
        // Tasks already claimable or claimed are not saved to the server again.
        int status = taskdata.Status;
        if(status == 2 || status == 1)
        {
            return;
        }

        bool isDelivery = taskdata.Passcount >= taskdata.Count;
        if (isDelivery)
        {
            taskdata.Status = 1;
        }
        // The caller decides the endpoint; WinResultView passes true only for "success".
        if (isDayTask)
        {
            NetController.Instance.SaveDayTaskCount(tag,count);
        }
        else
        {

            NetController.Instance.SaveDisposableTaskCount(tag,count);
        }
    }
    /// <summary>
    /// Only taskId and isDayTask are used, to pick the day-task or one-time reward request.
    /// </summary>
    public void getTaskReward(int taskId = 1, bool isDayTask = false, System.Action<LitJson.JsonData> action1 = null, System.Action action2 = null)
    {

        if (isDayTask)
        {
            NetController.Instance.GetTaskReward(taskId);
        }
        else
        {

            NetController.Instance.GetDisposableTaskReward(taskId);
        }

    }

    public WinTaskList getTaskDataById(int id = 0)
    {
        for (int i = 0; i < winTaskData.Data.Count; i++)
        {
            WinTaskList taskData = winTaskData.Data[i];
            if(taskData.Id == id)
            {
                return taskData;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the first task whose Type matches, or null; type tags are expected to be unique in
    /// the combined list.
    /// </summary>
    public WinTaskList getTaskDataByTag(string tag = "")
    {
        for (int i = 0; i < winTaskData.Data.Count; i++)
        {
            WinTaskList taskData = winTaskData.Data[i];
            if (taskData.Type == tag)
            {
                return taskData;
            }
        }
        return null;
    }

    /// <summary>
    /// True when any task is claimable (status 1).
    /// </summary>
    public bool getTaskStatus()
    {
        for (int i = 0; i < winTaskData.Data.Count; i++)
        {
            if(winTaskData.Data[i].Status == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Advances each of the three ad tasks by one step; each stops at its own Count.
    /// </summary>
    public void saveAdTime()
    {
        Instance.saveTaskCount(task_Three);
        Instance.saveTaskCount(task_Four);
        Instance.saveTaskCount(task_Five);
    }

    /// <summary>
    /// Type tags stored in WinTaskList.Type; task_Seven and task_Eight hold the same strings that
    /// other code compares as literals "level3" and "level4".
    /// </summary>
    public const string task_One = "level1";
    public const string task_Two = "success";
    public const string task_Three = "ad1";
    public const string task_Four = "ad2";
    public const string task_Five = "ad3";
    public const string task_Six = "level2";
    public const string task_Seven = "level3";
    public const string task_Eight = "level4";

}

public class WinTaskData
{
    private List<WinTaskList> data = new List<WinTaskList>();
    public List<WinTaskList> Data
    {
        get { return data; }
        set
        {
            data = value;
        }
    }
}

public class WinTaskList
{
    /// <summary>
    /// Status follows WinTaskItem's rules: 0 in progress, 1 claimable, 2 claimed.
    /// </summary>
    private int id = 0;
    private string type;
    private int status = 0;
    private int passcount = 0;
    private int count = 0;
    private string detail;
    private int iconType = 0;
    private int rewardType = 0;
    private int rewardCount = 0;
    private bool isDayTask = false;

    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    public string Type
    {
        get { return type; }
        set { type = value; }
    }
    public int Status
    {
        get { return status; }
        set { status = value; }
    }
    public int Passcount
    {
        get { return passcount; }
        set { passcount = value; }
    }
    public int Count
    {
        get { return count; }
        set { count = value; }
    }
    public string Detail
    {
        get { return detail; }
        set { detail = value; }
    }
    public int IconType
    {
        get { return iconType; }
        set { iconType = value; }
    }
    public int RewardType
    {
        get { return rewardType; }
        set { rewardType = value; }
    }
    public int RewardCount
    {
        get { return rewardCount; }
        set { rewardCount = value; }
    }
    public bool IsDayTask
    {
        get { return isDayTask; }
        set { isDayTask = value; }
    }
}
