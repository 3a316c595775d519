/*
 * Singleton that starts a round by calling each subsystem's BeginGame, and ends it on a win or a
 * loss. Both end paths stop endless mode, set the status to over and show fireworks or a result
 * window for the current game type. OnSetUp must run first so that game_view and game_model are
 * set.
 */
using UnityEngine;

public class GameController {

	private static readonly GameController instance = new GameController();

	public static GameController Instance {
		get {
			return instance;
		}
	}

	private GameView game_view;
	private GameModel game_model;

	private GameController() {
		
	}

	public void OnSetUp(){
		game_view = GameObject.Find("game/GameView").GetComponent<GameView> ();
		game_view.Init ();
		game_model = GameModel.Instance;
	}

	//开始游戏
	public void StartGame(int level){
		// Only the level and enemy controllers receive the level number; the others start without
		// it.
		LevelController.Instance.BeginGame (level);
		RoleController.Instance.BeginGame ();
		EnemyController.Instance.BeginGame (level);
		TouchController.Instance.BeginGame ();
		SkillController.Instance.BeginGame ();
		FortController.Instance.BeginGame ();
		EndlessController.Instance.BeginGame ();
	}



	//游戏成功逻辑
	public void GameWin(){
		// While IsThird is true (GameUiView.StartGame sets it and its countdown clears it), the
		// attack-status check is skipped, so a win can be declared before the status reaches
		// attack.
		if (!GameData.Instance.LocalData.IsThird) {
			if(game_model.Game_status!=Constants.game_status_atk){
				return;
			}
		}

		Debug.Log ("游戏胜利");

		EndlessModel.Instance.Is_begin = false;
		game_model.Game_status = Constants.game_status_over;
		if(GameModel.Instance.Game_type == Constants.game_type_pass)
		{
			EffectControl.Instance.CreateFirework (true);
		}
		else if(GameModel.Instance.Game_type == Constants.game_type_wujin)
		{
			PopupController.Instance.showWindowByName ("WinEndLessResult",null,null,null,true);
		}
	}

	//游戏失败逻辑
	public void GameFail(){
		// Once the status is over, further calls return here, so the result window opens only once
		// per round.
		if(game_model.Game_status!=Constants.game_status_atk){
			return;
		}

		Debug.Log ("游戏失败");

		EndlessModel.Instance.Is_begin = false;
		game_model.Game_status = Constants.game_status_over;

		if(GameModel.Instance.Game_type == Constants.game_type_pass)
		{
			PopupController.Instance.showWindowByName ("WinCommonResult",new object[]{false},null,null,true);
		}
		else if(GameModel.Instance.Game_type == Constants.game_type_wujin)
		{
			PopupController.Instance.showWindowByName ("WinEndLessResult",null,null,null,true);
		}
	}
}
