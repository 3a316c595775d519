/*
 * MonoBehaviour that drives endless mode each frame while EndlessModel.Is_begin holds. It counts
 * the spawn timer down and the defence and ad timers up, pauses the game for an ad once the ad
 * timer passes 120, and asks EndlessController for the next wave when the spawn timer runs out.
 * Init loads the stored skill kill record from PlayerPrefs.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 无尽视图控制
/// </summary>
public class EndlessView : MonoBehaviour
{

    #region 对象声明
    public GameObject killBox;
    public Text kill_lab;
    #endregion
    #region 变量
    private EndlessController endless_control = EndlessController.Instance;
    private EndlessModel endless_model = EndlessModel.Instance;
    private LevelModel level_model = LevelModel.Instance;
    #endregion

    #region MONO

    public void Init()
    {
        // The key is suffixed with NetModel.Instance.Game, so each game keeps its own record; a
        // missing key is first created as "0".
        if (!PlayerPrefs.HasKey("skill_des_count" + NetModel.Instance.Game))
        {
            PlayerPrefs.SetString("skill_des_count" + NetModel.Instance.Game, "0");
        }
        string res = PlayerPrefs.GetString("skill_des_count" + NetModel.Instance.Game);
        endless_model.Record_des_count = 0;
        if (res != string.Empty)
        {
            endless_model.Record_des_count = int.Parse(res);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!endless_model.Is_begin)
        {
            return;
        }
        endless_model.Next_create_time -= Time.deltaTime;
        endless_model.Defense_time += Time.deltaTime;
        endless_model.AdTime += Time.deltaTime;//视屏广告时间计时器
        //无尽模式120秒才可以开始看视频额
        if (endless_model.AdTime > 120)
        {
            // Is_begin is cleared so this branch runs once; the wave check below still runs in the
            // same frame.
            GameModel.Instance.Game_status = Constants.game_status_pause;
            EndlessModel.Instance.Is_begin = false;
            PopupController.Instance.showWindowByName("WinPause", new object[] { false }, null, null, true, delegate
            {
                // timeScale is set to zero only after the pause window is shown, through the
                // window's callback.
                Time.timeScale = 0;
            });
            AdControl.Instance.playScreenViderAd();
        }
        if (endless_model.Next_create_time <= 0)
        {
            endless_control.NextWave();
        }
    }
    #endregion

}
