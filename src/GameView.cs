/*
 * Pause button handler: sets pause status, stops endless mode and opens WinPause with a callback
 * that sets Time.timeScale to 0. Init resets the status through GameModel.InitData.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameView : MonoBehaviour {

	private GameController game_control;
	private GameModel game_model;

	public void Init(){
		game_control = GameController.Instance;
		game_model = GameModel.Instance;
		game_model.InitData ();
	}

	//pause game click
	public void PauseClick(){
		game_model.Game_status = Constants.game_status_pause;
		EndlessModel.Instance.Is_begin = false;
		PopupController.Instance.showWindowByName ("WinPause", new object[]{ false },null,null,true,()=>{Time.timeScale=0;});
	}
}
