/*
 * Fetches the player's startup data from the game server and sends progress changes back, all
 * through NetModel's shared WebApplication with the same token, type and gid parameters. onSetUp
 * sets the platform type first and, on Android only, starts login. GetDataToServer then fires
 * seven GET requests without waiting between them. Each successful reply parses JSON into GameData
 * or a window model and calls Load.loadScene. A failed fetch is re-sent through ControlNetError,
 * which keeps one retry budget for all requests. The save and claim methods change local state
 * first, then send the request and discard the reply.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Singleton: the private constructor leaves Instance as the only copy, so errorCount is shared by
/// every caller.
/// </summary>
public class NetController
{
    private NetController() { }

    public static NetController Instance
    {
        get
        {
            return instance;
        }
    }

    static readonly NetController instance = new NetController();

    /// <summary>
    /// Must run before any request, because getOsType sets OsType, which every request sends as
    /// "type". Only the android case does further work; ios, debug and an unset (null) type fall
    /// through doing nothing.
    /// </summary>
    public void onSetUp()
    {
        NetModel.Instance.getOsType();//获取服务端类型
        string osType = NetModel.Instance.OsType;
        switch (osType)
        {
            case NetModel.android:
                AppLogin.Instance.IniLogin();
                break;
            case NetModel.ios:
                break;
            case NetModel.debug:
                break;
        }
    }

    //游戏开始要的数据
    public void GetDataToServer()
    {
        getUserInfo();//获取用户游戏信息
        getLevelList();//获取游戏关卡战绩
        getBossList();//获取游戏BOSS卡数据
        GetSginList();//获取每日签到数据
        GetDayTaskList();//获取每日任务数据
        GetDisposableTaskList();//获取一次性任务数据
        GetSwitcherList();//获取游戏开关控刷
    }

    //获取用户游戏信息
    private void getUserInfo()
    {
        string url = NetModel.Instance.Serverurl + "api/getUserInfo";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        NetModel.Instance.WebApplication.Get(url, dict, (bool is_succ, string res) =>
           {
               Debug.Log("getUserInfo="+is_succ+"111"+res);
               if (is_succ)
               {
                   JsonData json = JsonMapper.ToObject(res);
                   JsonData data = json["data"];
                   initData(data);
               }
               else
               {
                   ControlNetError(() => getUserInfo());
               }
           });
    }

    //初始化玩家数据
    void initData(JsonData data)
    {
        if (!PlayerPrefs.HasKey("levelbflbh"))
        {
            PlayerPrefs.SetInt("levelbflbh", int.Parse(data["level"].ToString()));
        }
        int level = PlayerPrefs.GetInt("levelbflbh");
        GameData.Instance.PlayerData.Level = level > int.Parse(data["level"].ToString()) ? level : int.Parse(data["level"].ToString());
        if (!PlayerPrefs.HasKey("coinbflbh"))
        {
            PlayerPrefs.SetFloat("coinbflbh", float.Parse(data["coin"].ToString()));
        }
        float coin = PlayerPrefs.GetFloat("coinbflbh");
        GameData.Instance.PlayerData.Coin = coin > float.Parse(data["coin"].ToString()) ? coin : float.Parse(data["coin"].ToString());
        if (!PlayerPrefs.HasKey("ink_lvbflbh"))
        {
            PlayerPrefs.SetInt("ink_lvbflbh", int.Parse(data["ink_lv"].ToString()));
        }
        int ink_lv = PlayerPrefs.GetInt("ink_lvbflbh");
        GameData.Instance.PlayerData.Ink_lv = ink_lv>int.Parse(data["ink_lv"].ToString())? ink_lv: int.Parse(data["ink_lv"].ToString());
        if (!PlayerPrefs.HasKey("soldier_lvbflbh"))
        {
            // The reply field is read as solder_lv while the local key is soldier_lvbflbh; both
            // names are used exactly as they stand.
            PlayerPrefs.SetInt("soldier_lvbflbh", int.Parse(data["solder_lv"].ToString()));
        }
        int soldier_lv = PlayerPrefs.GetInt("soldier_lvbflbh");
        GameData.Instance.PlayerData.Soldiers_lv = soldier_lv > int.Parse(data["solder_lv"].ToString()) ? soldier_lv : int.Parse(data["solder_lv"].ToString());
        if (!PlayerPrefs.HasKey("castle_lvbflbh"))
        {
            PlayerPrefs.SetInt("castle_lvbflbh", int.Parse(data["castle_lv"].ToString()));
        }
        int castle_lv = PlayerPrefs.GetInt("castle_lvbflbh");
        GameData.Instance.PlayerData.Castle_lv = castle_lv > int.Parse(data["castle_lv"].ToString()) ? castle_lv : int.Parse(data["castle_lv"].ToString());
        if (!PlayerPrefs.HasKey("use_boss_idbflbh"))
        {
            // Unlike the other fields, Use_boss_id takes no maximum. The stored value wins
            // outright, except -1, which becomes 4000.
            PlayerPrefs.SetInt("use_boss_idbflbh", int.Parse(data["use_boss_id"].ToString()));
        }
        int use_boss_id = PlayerPrefs.GetInt("use_boss_idbflbh");
        GameData.Instance.PlayerData.Use_boss_id = use_boss_id==-1? 4000 : use_boss_id;
        if (!PlayerPrefs.HasKey("total_levelbflbh"))
        {
            PlayerPrefs.SetInt("total_levelbflbh", int.Parse(data["total_level_config"].ToString()));
        }
        int total_level = PlayerPrefs.GetInt("total_levelbflbh");
        GameData.Instance.PlayerData.Total_level = total_level > int.Parse(data["total_level_config"].ToString()) ? total_level : int.Parse(data["total_level_config"].ToString());
        //计算Lv进阶次数
        GameData.Instance.PlayerData.Ink_advace_lv = GameData.Instance.GetAdvanceLv(GameData.Instance.PlayerData.Ink_lv);
        GameData.Instance.PlayerData.Soldies_advace_lv = GameData.Instance.GetAdvanceLv(GameData.Instance.PlayerData.Soldiers_lv);
        GameData.Instance.PlayerData.Castle_advace_lv = GameData.Instance.GetAdvanceLv(GameData.Instance.PlayerData.Castle_lv);
        // The scale factor is the larger of width/685 and height/980. Example: 1080x1920 gives
        // about 1.577 and 1.959, so Adapte_len is 1.959.
        GameData.Instance.Adapte_len = Screen.width / 685f > Screen.height / 980f ? Screen.width / 685f : Screen.height / 980f;
        NetModel.Instance.Load.loadScene();
    }

    //获取游戏关卡战绩
    private void getLevelList()//关卡进度
    {
        string url = NetModel.Instance.Serverurl + "bflbh/getLevelList";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        // The cache is cleared before the request, so a retry starts empty and Add does not meet
        // keys from an earlier attempt. A reply listing the same level twice would still make Add
        // throw.
        GameData.Instance.LevelData.Clear();
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_succ, string res) =>
            {
                Debug.Log("getLevelList=" + res);
                if (is_succ)
                {
                    JsonData json = JsonMapper.ToObject(res);
                    JsonData data = json["data"]["level_data"];
                    for (int i = 0; i < data.Count; i++)
                    {
                        JsonData nDate = data[i];
                        int level = int.Parse(nDate["level"].ToString());
                        int star = int.Parse(nDate["star"].ToString());
                        ServerData.LevelData item = new ServerData.LevelData();
                        item.Level = level;
                        item.Star = star;
                        // Entries are keyed by level number, which SaveLevel later relies on when
                        // it indexes the dictionary.
                        GameData.Instance.LevelData.Add(level, item);
                    }
                    NetModel.Instance.Load.loadScene();
                }
                else
                {
                    ControlNetError(() => getLevelList());
                }
            });
    }

    //获取游戏BOSS卡数据
    private void getBossList()
    {
        string url = NetModel.Instance.Serverurl + "bflbh/getBossList";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        // Both caches are reset before sending. BossData is keyed by the id as text, and
        // BossId_arr holds the same ids as int in reply order.
        GameData.Instance.BossData.Clear();
        GameData.Instance.BossId_arr = new List<int>();
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_succ, string res) =>
            {
                if (is_succ)
                {
                    JsonData json = JsonMapper.ToObject(res);
                    JsonData data = json["data"]["boss_data"];
                    for (int i = 0; i < data.Count; i++)
                    {
                        JsonData nDate = data[i];
                        string bossId = nDate["id"].ToString();
                        // is_lock and isGet are true only for the exact text "1"; any other value
                        // reads as false.
                        bool bossIsLock = nDate["is_lock"].ToString() == "1";
                        int bossLevelLock = int.Parse(nDate["lock_level"].ToString());
                        string bossTypeLock = nDate["lock_type"].ToString();
                        int bossProgLock = int.Parse(nDate["lock_prog"].ToString());
                        bool bossIsGet = nDate["isGet"].ToString() == "1";
                        ServerData.BossData item = new ServerData.BossData();
                        item.Id = bossId;
                        item.Is_lock = bossIsLock;
                        item.Lock_level = bossLevelLock;
                        item.Lock_type = bossTypeLock;
                        item.Lock_prog = bossProgLock;
                        item.Is_get = bossIsGet;
                        GameData.Instance.BossId_arr.Add(int.Parse(nDate["id"].ToString()));
                        GameData.Instance.BossData.Add(bossId, item);

                    }
                    // Runs only after both caches are filled, so GetLevelBossId sees this reply's
                    // bosses.
                    WinResultModel.Instance.GetLevelBossId();
                    NetModel.Instance.Load.loadScene();
                }
                else
                {
                    ControlNetError(() => getBossList());
                }
            });
    }


    //保存关卡战绩
    public void SaveLevel(int level, int star)
    {
        // level must already be a key in LevelData, or the indexer throws KeyNotFoundException.
        // The local entry changes before sending, and the reply is discarded, so the local value
        // stays whatever the server answers.
        GameData.Instance.LevelData[level].Level = level;
        GameData.Instance.LevelData[level].Star = star;
        string url = NetModel.Instance.Serverurl + "bflbh/saveLevel";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        dict.Add("level", level + "");
        dict.Add("star", star + "");
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) => {});
    }

    //解锁BOSS
    public void UnlockBoss(string boss_id)
    {
        // boss_id must already be a key in BossData, or the indexer throws. Is_lock is set to true
        // locally before the request goes out.
        GameData.Instance.BossData[boss_id].Is_lock = true;
        string url = NetModel.Instance.Serverurl + "bflbh/unlockBoss";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        dict.Add("boss_id", boss_id);
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) => {});
    }

    //领取BOSS
    public void GetBoss(string boss_id)
    {
        // Marks the boss as received locally first; like the other boss calls, boss_id must
        // already be a BossData key.
        GameData.Instance.BossData[boss_id].Is_get = true;
        string url = NetModel.Instance.Serverurl + "Bflbh/getBoss";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        dict.Add("boss_id", boss_id);
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) => {});
    }

    //累加解锁BOSS进度
    public void AddBossProg(string boss_id, int count = 1)
    {
        // Adds count to the local progress and sends the same count, so the server receives the
        // increment rather than the new total. A negative count lowers progress.
        GameData.Instance.BossData[boss_id].Lock_prog += count;
        string url = NetModel.Instance.Serverurl + "bflbh/addBossProg";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        dict.Add("boss_id", boss_id);
        dict.Add("count", count + "");
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) => {});
    }

    #region 进阶升级同步数据
    //同步游戏数据
    public void UpdateUserInfo(string key, float value, int updateType)
    {
        // Sends one key/value pair with the float turned to text by concatenation. Nothing local
        // changes here.
        string url = NetModel.Instance.Serverurl + "api/updateUserInfo";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        dict.Add("key", key);
        dict.Add("value", value + "");
        dict.Add("updateType", updateType + "");
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) => {});
    }
    #endregion

    #region 每日签到
    //获取签到列表
    public void GetSginList()
    {
        // Unlike the level and boss caches, the sign list is cleared only inside a successful
        // reply. While a request is pending, or after a failure, the previous list remains.
        string url = NetModel.Instance.Serverurl + "api/getSginList";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) =>
            {
                Debug.Log("GetSginList=" + res);
                if (is_success)
                {
                    JsonData json = JsonMapper.ToObject(res);
                    // The current day comes from the top level of the reply, beside the data array
                    // rather than inside it.
                    WinSignModel.Instance.winSignData.Day = int.Parse(json["day"].ToString());
                    JsonData data = json["data"];
                    int day = int.Parse(json["day"].ToString());
                    WinSignModel.Instance.winSignData.Data.Clear();
                    for (int i = 0; i < data.Count; i++)
                    {
                        JsonData nDate = data[i];
                        int sign_day = int.Parse(nDate["day"].ToString());
                        string sign_state = nDate["state"].ToString();
                        string sign_award_type = nDate["award_type"].ToString();
                        string sign_award = nDate["award"].ToString();
                        WinSignList item = new WinSignList();
                        item.Day = sign_day;
                        item.State = sign_state;
                        item.Award_type = sign_award_type;
                        item.Award = sign_award;
                        WinSignModel.Instance.winSignData.Data.Add(item);
                    }
                    //等回调完成再走场景加载
                    NetModel.Instance.Load.loadScene();
                }
                else
                {
                    ControlNetError(() => GetSginList());
                }
            });
    }

    //领取签到
    public void DoSign()
    {
        // No local sign state changes here; the sign list is refreshed only by GetSginList.
        string url = NetModel.Instance.Serverurl + "api/doSgin";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) => { });
    }

    #endregion

    #region 任务系统
    //获取任务列表
    public void GetDayTaskList()
    {
        // Sends task_type day_list. The reply's type field becomes each item's Type, and IsDayTask
        // is set to true, which tells these items apart from the one-time tasks that share
        // WinTaskList.
        string url = NetModel.Instance.Serverurl + "api/getDayTaskList";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        dict.Add("task_type", "day_list");
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) =>
            {
                Debug.Log("getDayTaskList=" + res);
                if (is_success)
                {
                    JsonData json = JsonMapper.ToObject(res);
                    JsonData data = json["data"];
                    // Cleared inside the successful reply, so the old day tasks stay in place
                    // during a pending request or after a failure.
                    WinTaskModel.Instance.winDayTaskData.Data.Clear();
                    for (int i = 0; i < data.Count; i++)
                    {
                        JsonData nDate = data[i];
                        int id = int.Parse(nDate["id"].ToString());
                        string type = nDate["type"].ToString();
                        int status = int.Parse(nDate["status"].ToString());
                        int passcount = int.Parse(nDate["pass_count"].ToString());
                        int count = int.Parse(nDate["count"].ToString());
                        string detail = nDate["detail"].ToString();
                        int rewardtype = int.Parse(nDate["reward_type"].ToString());
                        int rewardcount = int.Parse(nDate["reward_count"].ToString());
                        WinTaskList item = new WinTaskList();
                        item.Id = id;
                        item.Type = type;
                        item.Status = status;
                        item.Passcount = passcount;
                        item.Count = count;
                        item.Detail = detail;
                        item.RewardCount = rewardcount;
                        item.RewardType = rewardtype;
                        item.IsDayTask = true;
                        WinTaskModel.Instance.winDayTaskData.Data.Add(item);
                    }
                    //等回调完成再走场景加载
                    NetModel.Instance.Load.loadScene();
                }
                else
                {
                    ControlNetError(() => GetDayTaskList());
                }
            });
    }

    //累加任务完成次数
    public void SaveDayTaskCount(string tag = "",int count = 1)
    {
        // Sends an increment for the task matched by tag; the empty default tag is sent as is, and
        // no local task is updated.
        string url = NetModel.Instance.Serverurl + "api/saveDayTaskCount";
        string value = count.ToString();
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        dict.Add("tag", tag);
        dict.Add("count", value);
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) => { });
    }

    //领取奖励
    public void GetTaskReward(int taskId = 1)
    {
        // Claims a day task reward. taskId defaults to 1, and the reply is discarded, so local
        // task state does not change here.
        string url = NetModel.Instance.Serverurl + "api/getTaskReward";
        string value = taskId.ToString();
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        dict.Add("taskId", value);
        dict.Add("task_type", "day_list");
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) => { });
    }

    //获取一次性任务列表
    public void GetDisposableTaskList(int taskId = 1)
    {
        // Mirrors GetDayTaskList with task_type achieve_list, but fills Type from the tag field
        // and sets IsDayTask to false. Its retry calls the method without arguments.
        string url = NetModel.Instance.Serverurl + "Api/GetDisposableTaskList";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        dict.Add("task_type", "achieve_list");
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) =>
            {
                Debug.Log("GetDisposableTaskList=" + res);
                if (is_success)
                {
                    JsonData json = JsonMapper.ToObject(res);
                    JsonData data = json["data"];
                    WinTaskModel.Instance.winDisposableTaskData.Data.Clear();
                    for (int i = 0; i < data.Count; i++)
                    {
                        JsonData nDate = data[i];
                        int id = int.Parse(nDate["id"].ToString());
                        string type = nDate["tag"].ToString();
                        int status = int.Parse(nDate["status"].ToString());
                        int passcount = int.Parse(nDate["pass_count"].ToString());
                        int count = int.Parse(nDate["count"].ToString());
                        string detail = nDate["detail"].ToString();
                        int rewardtype = int.Parse(nDate["reward_type"].ToString());
                        int rewardcount = int.Parse(nDate["reward_count"].ToString());
                        WinTaskList item = new WinTaskList();
                        item.Id = id;
                        item.Type = type;
                        item.Status = status;
                        item.Passcount = passcount;
                        item.Count = count;
                        item.Detail = detail;
                        item.RewardCount = rewardcount;
                        item.RewardType = rewardtype;
                        item.IsDayTask = false;
                        WinTaskModel.Instance.winDisposableTaskData.Data.Add(item);
                    }
                    NetModel.Instance.Load.loadScene();
                }
                else
                {
                    ControlNetError(() => GetDisposableTaskList());
                }
            });
    }

    //累加一次性任务完成次数
    public void SaveDisposableTaskCount(string tag = "", int count = 1)
    {
        // Sends the same increment request as SaveDayTaskCount, but to the one-time task route.
        string url = NetModel.Instance.Serverurl + "Api/saveDisposableTaskCount";
        string value = count.ToString();
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        dict.Add("tag", tag);
        dict.Add("count", value);
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) => { });
    }

    //领取一次性任务奖励
    public void GetDisposableTaskReward(int taskId = 1)
    {
        // For one-time tasks the list kind is sent under the taskType key, with the value
        // achieve_list.
        string url = NetModel.Instance.Serverurl + "Api/getDisposableTaskReward";
        string value = taskId.ToString();
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        dict.Add("taskId", value);
        dict.Add("taskType", "achieve_list");
        NetModel.Instance.WebApplication.Get(url, dict,
            (bool is_success, string res) => { });
    }

    #endregion

    #region 游戏开关
    //获取游戏开关
    public void GetSwitcherList()
    {
        // Fills the switch list used by GameMasterModel. Like the other fetches, a failure
        // re-sends the request through ControlNetError.
        string url = NetModel.Instance.Serverurl + "gameapi/getSwitcherList";
        Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("token", NetModel.Instance.Token);
        dict.Add("type", NetModel.Instance.OsType);
        dict.Add("gid", NetModel.Instance.Gid);
        NetModel.Instance.WebApplication.Get(url, dict,(bool is_success, string res) =>
            {
                if (is_success)
                {
                    JsonData json = JsonMapper.ToObject(res);
                    JsonData data = json["data"];
                    GameMasterModel.Instance.GameMasterData.Data.Clear();
                    for (int i = 0; i < data.Count; i++)
                    {
                        JsonData nDate = data[i];
                        string type = nDate["type"].ToString();
                        string name = nDate["name"].ToString();
                        string code = nDate["code"].ToString();
                        string status = nDate["status"].ToString();
                        GameMasterList item = new GameMasterList();
                        item.Type = type;
                        item.Name = name;
                        item.Code = code;
                        item.Status = status;
                        GameMasterModel.Instance.GameMasterData.Data.Add(item);
                    }
                    // Runs only after Data is rebuilt from this reply, so getSwitcherStatus reads
                    // the fresh switch list.
                    GameMasterModel.Instance.getSwitcherStatus();
                    NetModel.Instance.Load.loadScene();
                }
                else
                {
                    ControlNetError(() => GetSwitcherList());
                }
            });
    }


    #endregion

    /// <summary>
    /// One budget for the whole session: each retry of any request uses one of the 14, and nothing
    /// here refills it.
    /// </summary>
    int errorCount = 14;//报错次数
    public void ControlNetError(Action action)
    {
        // Example: after 14 failures spread over, say, the level and boss fetches, errorCount is
        // 0. The fifteenth failure, and every later one, shows the network error and reports
        // cps_20008 instead of retrying.
        if (errorCount > 0)
        {
            action();
            errorCount--;
        }
        else
        {
            NetModel.Instance.Load.ShowNetError();
            CpsSdkControl.Instance.EventRequest(CpsKey.cps_20008, "1");//连接服务器失败
        }
    }
}
