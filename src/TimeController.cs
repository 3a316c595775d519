/*
 * Keeps a running server time in seconds and grants offline earnings. OnSetUp requests the time,
 * and on success stores it, runs CheckOffline, then starts a repeating one-second timer that
 * increments server_time. Until that request succeeds, Server_time stays -1.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class TimeController {
    private static readonly TimeController instance = new TimeController();
    public static TimeController Instance
    {
        get
        {
            return instance;
        }
    }
    private Timer timer;
    /// <summary>
    /// -1 means no server time has arrived yet.
    /// </summary>
    long server_time = -1;
    /// <summary>
    /// Gets the server time.
    /// </summary>
    /// <value>The server time.</value>
    public long Server_time {
        get {
            return server_time;
        }
    }

    private TimeController(){

    }

    public void OnSetUp(){
        string url = NetModel.Instance.Serverurl + "gameapi/getServerTime";
        
        Dictionary<string, string> query = new Dictionary<string, string>();
        NetModel.Instance.WebApplication.Get(url, query, (bool is_success, string res)=>{
            if (is_success)
            {
                JsonData json = JsonMapper.ToObject(res);
                JsonData data = json["data"];
                this.server_time = long.Parse(data.ToString());//服务器已经经过了多少秒
                //游戏开始进来先检测一下离线收益
                CheckOffline();
                // The 1000 ms interval with AutoReset set makes each tick add one second to the
                // stored time.
                int delay = 1000;
                timer = new Timer(delay);
                timer.AutoReset = true;
                timer.Enabled = true;
                timer.Elapsed += new ElapsedEventHandler(TimerUp);
            }
        },1);
    }
    void TimerUp(System.Object sender, ElapsedEventArgs e)
    {
        try
        {
            this.server_time++;
        }
        catch (Exception)
        {
            throw;
        }
    }

    public void CheckOffline(){
        // The saved value is a server time in seconds stored as a string; an empty string means
        // nothing was saved, so no reward is shown.
        var offline = PlayerPrefs.GetString("offline");
        Debug.Log("offline="+offline);
        if (offline != string.Empty)
        {
            long m_offline = long.Parse(offline);
            Debug.Log("this.server_time"+this.server_time);
            long space = this.server_time - m_offline;//离线时间
            // Only gaps over 600 s are rewarded, capped at 345600 s and then converted to whole
            // minutes. Example: a 3600 s gap at level 25 gives 60 minutes and a bonus of (25/20)*2
            // = 2, so coin = ceil((5 + 20 + 2) * 60) = 1620.
            if(space > 600){
                space = space > 345600 ? 345600 : space;
                space = Mathf.RoundToInt(space / 60);
                int level = GameData.Instance.PlayerData.Level;
                int levelBonus = Mathf.FloorToInt(level / 20) * 2;
                int coin = Mathf.CeilToInt((0.2f * level + 20 + levelBonus) * space);
                Debug.Log("传入的offline="+offline);
                PopupController.Instance.showWindowByName("WinOfflineView", new System.Object[]{coin},null ,null, true);
            }
        }
    }

}
