/*
 * Singleton that forwards UI requests to the GameUiView found at "game/GameUiView", plus a
 * per-frame tick that refills ink and the two skills on timers kept in GameUiModel. OnSetUp must
 * run before any other method, because each of them uses gameui_view.
 */
using UnityEngine;

public class GameUiController {

	private static readonly GameUiController instance = new GameUiController();

	public static GameUiController Instance {
		get {
			return instance;
		}
	}

	private GameUiView gameui_view;
	private GameUiModel gameui_model;

	private GameUiController() {
		
	}

	public void OnSetUp(){
		gameui_view = GameObject.Find("game/GameUiView").GetComponent<GameUiView> ();
		gameui_view.Init ();
		gameui_model = GameUiModel.Instance;;
	}

	//返回大厅调用,用于隐藏游戏的模型页面
	public void HideGameModel(){
		gameui_view.HideGameModel ();
	}

	public void StartGame(int level)
	{
		gameui_view.setTime ();
		gameui_view.StartGame (level);
	}

	public void BeginGame(){
		gameui_view.BeginGame ();
	}
	public void BackHome(){
		gameui_view.BackHome ();
	}

	public void EndlessClick()
	{
		gameui_view.EndlessClick ();
	}

	public void StartClick()
	{
		gameui_view.StartClick ();
	}

	public void SetUiModelCamerActive(bool is_active)
	{
		gameui_view.SetUiModelCamerActive (is_active);
	}


	public void TipFly(string str,float y = 100f){
		gameui_view.TipFly (str,y);
	}

	public void SetPauseTxt(string result)
	{
		gameui_view.SetPauseTxt (result);
	}

	//调用update方法
	public void Update()
	{
		//墨水回复
		gameui_model.Ink_pass_time += Time.deltaTime;
		gameui_model.Meteorite_pass_time += Time.deltaTime;
		gameui_model.Vortex_pass_time += Time.deltaTime;

		// GameUiView.Update calls this tick only in draw or attack status. InitData starts the
		// timers at -3, so with the default reply time of 1 the first refill comes about 4 seconds
		// in; each timer then resets to 0, dropping any overshoot.
		if (gameui_model.Ink_pass_time >= gameui_model.Ink_reply_time) {
			gameui_model.Ink_pass_time = 0;
			TouchController.Instance.ReplyInk ();
		}

		if (gameui_model.Meteorite_pass_time >= gameui_model.Meteorite_reply_time) {
			gameui_model.Meteorite_pass_time = 0;
			SkillController.Instance.ReplyMeteorite ();
		}

		if (gameui_model.Vortex_pass_time >= gameui_model.Vortex_reply_time) {
			gameui_model.Vortex_pass_time = 0;
			SkillController.Instance.ReplyVortex ();
		}
	}
	//检查页面在未开始的状态下，提示指示箭头
	public void CheckUiActive()
	{
		gameui_view.CheckUiActive ();
	}
	//初始化任务红点
	public void initTaskRed(){
		gameui_view.initTaskRed ();
	}
	//init boss red point
	public void initBossRed(){
		gameui_view.initBossRed ();
	}
}
