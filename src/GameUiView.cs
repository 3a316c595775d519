/*
 * MonoBehaviour for the lobby and in-game UI. StartClick and EndlessClick switch the screens and
 * cameras to game mode, reset state and call GameController.StartGame. A BeginGame chain started
 * with Invoke then counts down from 3 and sets the attack status. Update ticks GameUiController's
 * timers only in draw or attack status, while CheckUiActive, the red-dot methods and the Open
 * buttons drive lobby hints, popups and event reports.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GameUiView : MonoBehaviour {

	//tip
	public GameObject TipBox;
	public GameObject TipItem;
	public GameObject RenderCamera;

	public GameObject MainUi;
	public GameObject GameUi;

	public GameObject Main_Box;
	public GameObject Game_Box;

	public GameObject mainCamera;
	public GameObject gameCamera;

	public GameObject time_box;
	public Text time_lab;
	public Text pause_txt;

	public Image pause_image;

	public Sprite[] pauseArr;

	public GameObject arrow_soldier;
	public GameObject arrow_start;
	public GameObject arrow_wujin;
	public GameObject taskRed;
	public GameObject bossRed;

	private GameUiController gameui_control;
	private GameModel game_model;

	/// <summary>
	/// Seconds left in the start countdown; it is reset to 3 before each start, and BeginGame
	/// decrements it.
	/// </summary>
	private int down_time;
	/// <summary>
	/// Last shape passed to SetPauseTxt. It starts empty, so the SetPauseTxt("") call in Init
	/// returns at once and leaves the sprite unchanged.
	/// </summary>
	private string last_result = string.Empty;

	public void Init(){
		gameui_control = GameUiController.Instance;
		game_model = GameModel.Instance;
		SetPauseTxt ("");
		CheckUiActive ();
		initTaskRed ();
		initBossRed ();
	}

	//返回大厅调用,用于隐藏游戏的模型页面
	public void HideGameModel(){
		MainUi.SetActive (true);
		GameUi.SetActive (false);
		Main_Box.SetActive (true);
		Game_Box.SetActive (false);
		time_box.SetActive (false);
		gameCamera.SetActive (false);
		mainCamera.SetActive (true);
	}

	//调用update方法
	void Update()
	{
		// Pause, init and over statuses skip the tick, so the refill timers freeze while the game
		// is paused.
		if (game_model.Game_status != Constants.game_status_draw && game_model.Game_status != Constants.game_status_atk) {
			return;
		}
		gameui_control.Update ();
	}

	public void StartClick()
	{

        CpsSdkControl.Instance.EventRequest(CpsKey.cps_2006, "1");

        // Starts the player's saved level; StartGame refuses it past LevelMaxCount.
        int level = GameData.Instance.PlayerData.Level;

		game_model.Game_type = Constants.game_type_pass;
		StartGame (level);
	}

	public void EndlessClick()
	{
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_2008, "1");

		// Endless mode needs level 21 or higher; at level 20 the player still only gets the tip.
		if (GameData.Instance.PlayerData.Level <= 20) {
			TipFly ("20关后开启",200);
			return;
		}
		GameUiModel.Instance.IsClickEndLess = true;
		GameUiController.Instance.CheckUiActive ();
		TouchController.Instance.showOrHideWall (false);
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_8001, "1");

        game_model.Game_type = Constants.game_type_wujin;
		MainUi.SetActive (false);
		GameUi.SetActive (true);
		Main_Box.SetActive (false);
		Game_Box.SetActive (true);
		mainCamera.SetActive (false);
		gameCamera.SetActive (true);
		GameUiModel.Instance.InitData ();
		time_lab.text = "3";
		down_time = 3;
		GameData.Instance.LocalData.IsToMain = false;
		GameData.Instance.LocalData.GuideIsOver = true;
		GameModel.Instance.Game_status = Constants.game_status_draw;
		// Endless mode starts the controllers with level 1. Its game type is endless, which keeps
		// FortView from showing the enemy fort.
		GameController.Instance.StartGame (1);

		// The countdown begins 0.3 seconds later; BeginGame then calls itself every second. A
		// countdown still pending from an earlier start is cancelled first, as in StartGame.
		CancelInvoke ("BeginGame");
		Invoke ("BeginGame", 0.3f);
	}

    //开始游戏
	public void StartGame(int level)
	{
		// Past LevelMaxCount (600), only a tip is shown and no state changes.
		if (level > GameData.Instance.LevelMaxCount) {
			TipFly ("程序正在加急开发中",200);
			return;
		}

		LevelModel.Instance.Atk_enemy_count = 0;
		GameUiModel.Instance.IsClickStart = true;
		GameUiController.Instance.CheckUiActive ();

		Cps(level);

		Debug.Log (GameModel.Instance.Game_status + " GameModel.Instance.Game_status");
		// Cancels a countdown still pending from an earlier start, so two BeginGame chains cannot
		// run at once.
		CancelInvoke ("BeginGame");
		GameData.Instance.LocalData.GameIsStart = false;
		GameData.Instance.LocalData.IsToMain = false;
		// IsThird stays true until the countdown ends, which lets GameController.GameWin skip its
		// attack-status check in the meantime.
		GameData.Instance.LocalData.IsThird = true;
		TouchController.Instance.showOrHideWall (true);
		BuildControl.Instance.initGameMap (level);
		WinTaskModel.Instance.saveTaskCount ("level1", true);
		game_model.Game_type = Constants.game_type_pass;

		// Every 20th level plays the boss track; these are the same levels on which FortView shows
		// the enemy fort in pass mode.
		if (level%20 == 0){
			AudioControl.Instance.PlayOrStopSoundByName ("bossFight", true);
		} else {
			AudioControl.Instance.PlayOrStopSoundByName ("battle", true);
		}

		MainUi.SetActive (false);
		GameUi.SetActive (true);
		Main_Box.SetActive (false);
		Game_Box.SetActive (true);
		mainCamera.SetActive (false);
		gameCamera.SetActive (true);
		// Draw status lets Update tick the refill timers, which GameUiModel.InitData sets to -3 on
		// the next line.
		GameModel.Instance.Game_status = Constants.game_status_draw;
		GameUiModel.Instance.InitData ();
		time_lab.text = "3";
		down_time = 3;
		GameController.Instance.StartGame (level);
		bool noStart = false;
		GameData.Instance.LocalData.GuideIsOver = true;


		// This is always true here, since Game_type was set to pass above. The checks read
		// LevelModel's level, not the argument. Levels 1 to 4 each open a guide step, mark the
		// guide unfinished and leave the countdown unscheduled.
		if (GameModel.Instance.Game_type == Constants.game_type_pass) {
			Debug.Log (LevelModel.Instance.Level);
			if (LevelModel.Instance.Level == 1) {
				GuideController.Instance.showGuide (2);

                CpsSdkControl.Instance.EventRequest(CpsKey.cps_1003, "1");

                Debug.Log ("显示画横线放置战士");
				noStart = true;
				GameData.Instance.LocalData.GuideIsOver = false;
			} else if (LevelModel.Instance.Level == 2) {
				GuideController.Instance.showGuide (4);
                CpsSdkControl.Instance.EventRequest(CpsKey.cps_1013, "1");
                noStart = true;
				GameData.Instance.LocalData.GuideIsOver = false;
			} else if (LevelModel.Instance.Level == 3) {
				GuideController.Instance.showGuide (6);
				noStart = true;
				GameData.Instance.LocalData.GuideIsOver = false;
                CpsSdkControl.Instance.EventRequest(CpsKey.cps_1023, "1");
            } else if (LevelModel.Instance.Level == 4) {
				GuideController.Instance.showGuide (7);
				noStart = true;
				GameData.Instance.LocalData.GuideIsOver = false;
                CpsSdkControl.Instance.EventRequest(CpsKey.cps_1031, "1");
            }
		}

		// All other levels begin the countdown 0.3 seconds later.
		if (!noStart) {
			Invoke ("BeginGame", 0.3f);
		}
	}

    	public void BeginGame(){
		// Returning to the main screen sets IsToMain, which ends the countdown chain here.
		if (GameData.Instance.LocalData.IsToMain) {
			return;
		}
		time_box.SetActive (true);
		time_lab.text = "" + down_time;
		// With down_time at 3, the label shows 3, 2 and 1 on three calls one second apart, each
		// playing the draw sound. The fourth call hides the label and sets attack status, about
		// 3.3 seconds after StartGame.
		if (down_time <= 0) {
			time_box.SetActive (false);
			GameModel.Instance.Game_status = Constants.game_status_atk;
			GameData.Instance.LocalData.GameIsStart = true;
			GameData.Instance.LocalData.IsThird = false;
		} else {
			down_time--;
			Invoke ("BeginGame",1);
			AudioControl.Instance.PlayOrStopSoundByName ("draw", true);
		}
	}

	/// <summary>
	/// Resets only the counter; it does not schedule BeginGame.
	/// </summary>
	public void setTime()
	{
		down_time = 3;
	}

	public void BackHome(){
		MainUi.SetActive (true);
		GameUi.SetActive (false);
		Main_Box.SetActive (true);
		Game_Box.SetActive (false);
		mainCamera.SetActive (true);
		gameCamera.SetActive (false);
		// Recovers the role and skill objects from the last round before the lobby arrow hints are
		// rechecked.
		RoleController.Instance.RecoverAll ();
		SkillController.Instance.RecoverAll ();
		CheckUiActive ();
		AdControl.Instance.hideBanner ();
	}

	public void SetUiModelCamerActive(bool is_active)
	{
		RenderCamera.SetActive (is_active);
	}

	public void SetPauseTxt(string result)
	{
		// A repeated name returns early, so the sprite changes only when the name changes.
		if (result == last_result) {
			return;
		}
		int img_index = 0;
		last_result = result;
		switch (result) {
		case "Horizontal_line":
			img_index = 0;
			break;
		case "Vertical_line":
			img_index = 1;
			break;
		case "Vortex":
			img_index = 2;
			break;
		case "Circle":
			img_index = 3;
			break;
		case "Arc_line":
			img_index = 4;
			break;
		case "Arrow":
			img_index = 5;
			break;
		// Any other name, including an empty one that follows a different name, uses index 6, so
		// pauseArr needs at least seven sprites.
		default:
			img_index = 6;
			break;
		}
		pause_image.sprite = pauseArr [img_index];
	}

	public void TipFly(string str,float y){
		// Tips come from the "pool_tip" pool, rise 40 units over 1.6 seconds and go back to the
		// pool when the tween completes.
		GameObject tip_item = NodePool.instance.getObj ("pool_tip", TipItem);
		tip_item.transform.SetParent (TipBox.transform, false);
		tip_item.GetComponent<Text> ().text = str;
		tip_item.transform.localPosition = new Vector3 (0, y, 0);
		tip_item.transform.localScale = new Vector3(1,1,1);
		tip_item.transform.DOLocalMove (new Vector3 (0, y + 40, 0), 1.6f).OnComplete(()=>{
			NodePool.instance.putObj ("pool_tip", tip_item);
		}); 
	}

	public void OpenWinBoss()
	{
		PopupController.Instance.showWindowByName ("WinBossView");
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_2002, "1");
    }

	public void OpenWinLevel()
	{
		PopupController.Instance.showWindowByName ("WinLevel");
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_2003, "1");
    }

    public void OpenWinGuide()
	{
		PopupController.Instance.showWindowByName ("WinTeachView");
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_2004, "1");
    }

    public void OpenWinTask()
	{
		PopupController.Instance.showWindowByName ("WinTaskView");
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_2001, "1");
    }

    public void OpenWinSupport()
	{
		PopupController.Instance.showWindowByName ("WinSupportView");
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_2007, "1");
    }

    public void OpenSetWindow()
	{
        PopupController.Instance.showWindowByName("WinPause", new object[] { true }, null, null, false);
        CpsSdkControl.Instance.EventRequest(CpsKey.cps_2005, "1");
    }

    public void OpenGameMaster()
	{
        PopupController.Instance.showWindowByName("WinGameMaster", new object[] { true }, null, null, false);
    }

    public void CheckUiActive()
	{
		int level = GameData.Instance.PlayerData.Level;
        // Arrow hints: the start arrow shows on level 1 until Start is clicked; the soldier arrow
        // shows on level 5 while soldier level is 1 and Upgrade is unclicked; the endless arrow
        // shows on level 21 until Endless is clicked. Each arrow that shows also sends its event
        // every time this method runs.
        if (level == 1 && !GameUiModel.Instance.IsClickStart)
		{
			arrow_start.SetActive (true);
			Util.objMove (arrow_start);

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_1001, "1");

        }
		else
		{
			arrow_start.SetActive (false);
		}

		if (level == 5 && GameData.Instance.PlayerData.Soldiers_lv == 1 && !GameUiModel.Instance.IsClickUpgrade) {
			arrow_soldier.SetActive (true);
			Util.objMove (arrow_soldier);

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_1036, "1");
        } else {
			arrow_soldier.SetActive (false);
		}

		if (level == 21 && !GameUiModel.Instance.IsClickEndLess) {
			arrow_wujin.SetActive (true);
			Util.objMove (arrow_wujin);

            CpsSdkControl.Instance.EventRequest(CpsKey.cps_1037, "1");
        } else {
			arrow_wujin.SetActive (false);
		}

    }

    //初始化任务红点
    public void initTaskRed(){
		// The red dot shows whenever WinTaskModel reports a task status of true.
		bool is_active =  WinTaskModel.Instance.getTaskStatus();
		taskRed.SetActive (is_active);
		if (is_active) {
			taskRed.GetComponent<DragonBones.UnityArmatureComponent> ();
		}
	}

	//init boss red point
	public void initBossRed(){
		bool is_active = WinBossModel.Instance.GetBossStatus ();
		bossRed.SetActive (is_active);
	}

	//cps记录
	public void Cps(int level)
	{
		// Levels 1 to 4 report fixed keys; any other level reports 100000 + level, e.g. level 37
		// reports 100037.
		switch (level) {
		case 1:
			CpsSdkControl.Instance.EventRequest(CpsKey.cps_1002, "1");
			break;
		case 2:
			CpsSdkControl.Instance.EventRequest(CpsKey.cps_1012, "1");
			break;
		case 3:
			CpsSdkControl.Instance.EventRequest(CpsKey.cps_1022, "1");
			break;

		case 4:
			CpsSdkControl.Instance.EventRequest(CpsKey.cps_1030, "1");
			break;

		default:
			int key = 100000 + level;
			CpsSdkControl.Instance.EventRequest(key,"1");
			break;
		}
	}
}
