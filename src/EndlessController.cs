/*
 * Singleton that runs endless mode's wave flow. OnSetUp must run first: it binds EndlessView,
 * hands it to EndlessModel and loads the JSON text for every wave into
 * EndlessModel.Total_wave_date, keyed 1 to WaveMaxCount. BeginGame resets model counters and, when
 * not in level mode, starts wave 1 and sets Is_begin so EndlessView.Update starts counting down;
 * when that countdown expires, the view calls NextWave. Each wave is parsed into
 * EndlessModel.Wave_date and spawned through EnemyController with a z offset of 20, while
 * GetNextTime resets the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndlessController
{
    private static readonly EndlessController instance = new EndlessController();

    private EndlessController() { }
    public static EndlessController Instance
    {
        get { return instance; }
    }

    #region 变量
    private EndlessView endless_view;

    private EndlessModel endless_model;
    #endregion

    #region MONO
    public void OnSetUp()
    {
        // The scene path "game/EndlessView" must exist; the view is initialised before the model
        // receives it.
        endless_view = GameObject.Find("game/EndlessView").GetComponent<EndlessView>();
        endless_view.Init();
        endless_model = EndlessModel.Instance;
        endless_model.Init(endless_view);
        LoadWaveDate();
    }



    #endregion

    #region 加载关卡数据

    /// <summary>
    /// 加载关卡数据
    /// </summary>
    private void LoadWaveDate()
    {
        // Keys are 1-based wave numbers; with WaveMaxCount 3, this loads wave_1, wave_2 and
        // wave_3.
        endless_model.Total_wave_date = new Dictionary<int, string>();
        for (int i = 0; i < GameData.Instance.WaveMaxCount; i++)
        {
            string res = LevelJsonRead(i + 1);
            endless_model.Total_wave_date.Add(i + 1, res);
        }
    }

    /// <summary>
    /// 根据关卡读取json
    /// </summary>
    /// <param name="wave">波</param>
    /// <returns></returns>
    public string LevelJsonRead(int wave)
    {
        // Reads Resources/Level/wave_<wave>; an empty text yields null rather than an empty
        // string.
        string json = Resources.Load<TextAsset>("Level/wave_" + wave).text;
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        else
        {
            return json;
        }
    }
    #endregion
    /// <summary>
    /// 游戏开始
    /// </summary>
    public void BeginGame()
    {
        // Counters are reset in both modes; only the kill box and the wave start depend on the
        // game type.
        endless_model.BeginGame();
        
        if (GameModel.Instance.Game_type == Constants.game_type_pass)
        {
            //关卡模式隐藏击杀框
            endless_view.killBox.SetActive(false);
        }
        else
        {
            //无尽模式解析数据
            endless_view.killBox.SetActive(true);
            // The label is set directly here because EndlessModel.BeginGame resets the kill count
            // through its field, not through the property that updates the label.
            endless_view.kill_lab.text = "0击杀";
            endless_model.Wave_count = 1;
            analysisWaveDate(1);
            // Is_begin is set only after wave 1 is spawned and its timer is set, so
            // EndlessView.Update starts counting from a fresh value.
            endless_model.Is_begin = true;
        }
       
    }

    /// <summary>
    /// 下一波
    /// </summary>
    public void NextWave()
    {
        endless_model.Wave_count++;
        // The count is clamped at WaveMaxCount, so the last wave repeats; with 50 waves, 50
        // becomes 51 and is clamped back to 50.
        endless_model.Wave_count = endless_model.Wave_count > GameData.Instance.WaveMaxCount ? GameData.Instance.WaveMaxCount : endless_model.Wave_count;
        Debug.Log("第" + endless_model.Wave_count + "波");
        analysisWaveDate(endless_model.Wave_count);
    }

    #region 解析数据

    private void analysisWaveDate(int wave)
    {
        // A missing wave number logs a message and returns before the timer or the wave data are
        // touched.
        if (!endless_model.Total_wave_date.ContainsKey(wave))
        {
            Debug.Log("第" + endless_model.Wave_count + "波被return了");
            return;
        }
        // The timer is reset before parsing, so the next expiry is measured from now.
        endless_model.Next_create_time = GetNextTime();
        endless_model.Wave_date.Clear();
        // Expected JSON is an object whose keys are spawn-group names and whose values are arrays
        // of objects with x, y and z; each value goes through ToString and float.Parse.
        IDictionary jsonDic = LitJson.JsonMapper.ToObject(endless_model.Total_wave_date[wave]);
        foreach (string box_name in jsonDic.Keys)
        {
            LitJson.JsonData json = (LitJson.JsonData)jsonDic[box_name];
            List<Date> dataList = new List<Date>();
            for (int i = 0; i < json.Count; i++)
            {
                LitJson.JsonData point = json[i];
                System.Object x = point["x"];
                System.Object y = point["y"];
                System.Object z = point["z"];
                Date da = new Date();
                da.x = float.Parse(x.ToString());
                da.y = float.Parse(y.ToString());
                da.z = float.Parse(z.ToString());
                dataList.Add(da);
            }
            endless_model.Wave_date.Add(box_name, dataList);
        }
        // Endless waves spawn 20 units farther along z than the stored coordinates.
        EnemyController.Instance.CreateEnmey(20, endless_model.Wave_date);
    }

    // 设置出怪时间
    public float GetNextTime()
    {
        // Waves 1 to 9 wait 8 seconds, waves 10 to 29 wait 10, and any other count, including 0,
        // waits 5.
        float next_create_time = 0;
        if (EndlessModel.Instance.Wave_count >= 1 && EndlessModel.Instance.Wave_count <= 9)
        {
            next_create_time = 8.0f;
        }
        else if (EndlessModel.Instance.Wave_count >= 10 && EndlessModel.Instance.Wave_count <= 19)
        {
            next_create_time = 10f;
        }
        else if (EndlessModel.Instance.Wave_count >= 20 && EndlessModel.Instance.Wave_count <= 29)
        {
            next_create_time = 10f;
        }
        else if (EndlessModel.Instance.Wave_count >= 30 && EndlessModel.Instance.Wave_count <= 39)
        {
            next_create_time = 5;
        }
        else if (EndlessModel.Instance.Wave_count >= 40 && EndlessModel.Instance.Wave_count <= 69)
        {
            next_create_time = 5;
        }
        else if (EndlessModel.Instance.Wave_count >= 70 && EndlessModel.Instance.Wave_count <= 89)
        {
            next_create_time = 5;
        }
        else if (EndlessModel.Instance.Wave_count >= 90 && EndlessModel.Instance.Wave_count <= 99)
        {
            next_create_time = 5;
        }
        else
        {
            next_create_time = 5;
        }
        return next_create_time;
    }
    #endregion
}
