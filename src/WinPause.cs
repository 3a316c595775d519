/*
 * Pause window opened either from the main screen or from a game, as chosen by args[0]. From the
 * main screen only the close button shows; in a game the home and retry buttons show instead.
 * Resume, home and retry set Time.timeScale to 1 and hide the window. The sound and music toggles
 * flip AudioModel flags, redraw their labels and report an event.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinPause : BasePop
{
    public GameObject closeBtn;
    public GameObject mainBtn;
    public GameObject aginBtn;

    public Text soundText;

    public Image soundImage;

    public Text musicText;

    public Image musicImage;

    public Sprite[] imgArr;


    private bool isMain;

    public override void onShow(object[] args, string pagername, System.Action callback = null, bool isAnim = true)
    {

        isMain = (bool)args[0];
        initUI();
    }


    public void initUI() {

        // Labels read 开启 when on and 关闭 when off, with imgArr[0] for on and imgArr[1] for off.
        soundText.text = AudioModel.Instance.SoundState ? "开启" : "关闭";
        musicText.text = AudioModel.Instance.MusicState ? "开启" : "关闭";

        soundImage.sprite = AudioModel.Instance.SoundState ? imgArr[0] : imgArr[1];

        musicImage.sprite = AudioModel.Instance.MusicState ? imgArr[0] : imgArr[1];

        if (isMain)
        {
            mainBtn.SetActive(false);
            aginBtn.SetActive(false);
            closeBtn.SetActive(true);
        }
        else {

            mainBtn.SetActive(true);
            aginBtn.SetActive(true);
            closeBtn.SetActive(false);
        }
    }


    public void CloseWin() {
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_6006, "1");
        if (isMain)
        {
            OnCloseBtnClick();
            return;
        }

        // Before the game has started, closing sets the status to draw. Once it has started,
        // closing resumes at timeScale 1 in attack status. In endless mode it also sets Is_begin
        // true and AdTime to 0.
        if (GameData.Instance.LocalData.GameIsStart == false)
        {

            GameModel.Instance.Game_status = Constants.game_status_draw;
            OnCloseBtnClick();

        }
        else
        {

            Time.timeScale = 1;

            GameModel.Instance.Game_status = Constants.game_status_atk;

           

           
            if (GameModel.Instance.Game_type == Constants.game_type_wujin) {

                EndlessModel.Instance.Is_begin = true;

                EndlessModel.Instance.AdTime = 0;
            
            }
          

            PopupController.Instance.hideWindowByName("WinPause");

           
           
        }


    }

    public void OnTeachBtnClick() {
        PopupController.Instance.hideWindowByName("WinPause");

        // The teach window receives true and isMain as its arguments.
        PopupController.Instance.showWindowByName("WinTeachView", new object[] { true,isMain });
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_6005, "1");
    }



    public void OnGoHomeBtnClick()
    {

        EndlessModel.Instance.Is_begin = false;
        Time.timeScale = 1;

    
        PopupController.Instance.hideWindowByName("WinPause");


        // Guide 0 shows only when leaving from inside a game that has not started yet.
        if (!isMain && !GameData.Instance.LocalData.GameIsStart) {

            GuideController.Instance.showGuide(0);

        }

        GameData.Instance.LocalData.IsToMain = true;
        CancelInvoke("BeginGame");
        GameModel.Instance.Game_status = Constants.game_status_over;
        GameUiController.Instance.BackHome();
    }

    public void OnTryAginBtnClick()
    {

        EndlessModel.Instance.Is_begin = false;
        Time.timeScale = 1;
        PopupController.Instance.hideWindowByName("WinPause");
        // Status over is set before restarting. Endless restarts through EndlessClick, a pass game
        // restarts at LevelModel's level, and any other type only closes the window.
        GameModel.Instance.Game_status = Constants.game_status_over;

        if (GameModel.Instance.Game_type == Constants.game_type_wujin) {

            GameUiController.Instance.EndlessClick();
        }
        else if (GameModel.Instance.Game_type == Constants.game_type_pass)
        {

            GameUiController.Instance.StartGame(LevelModel.Instance.Level);
        }
  
    }

  
    //音乐
    public void OnMusicBtnClick()
    {

        AudioModel.Instance.MusicState = !AudioModel.Instance.MusicState;
        initUI();


        // The event follows the new state: 6004 when music turns on, 6003 when it turns off.
        if (AudioModel.Instance.MusicState)
        {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_6004, "1");
        }
        else
        {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_6003, "1");
        }

    }
  //音效
    public void OnSoundBtnClick()
    {

        AudioModel.Instance.SoundState = !AudioModel.Instance.SoundState;
        initUI();

        // 6002 when sound turns on, 6001 when it turns off.
        if (AudioModel.Instance.SoundState) {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_6002, "1");
            
        }
        else {

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_6001, "1");
        }


    }

    public void OnCloseBtnClick()
    {
        // Sets timeScale to 1 before hiding, so closing from the main screen also leaves time
        // running.
        Time.timeScale = 1;
        PopupController.Instance.hideWindowByName("WinPause");
    }



}
