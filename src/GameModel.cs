/*
 * Singleton holding the current game status and game type as Constants codes; InitData resets only
 * the status and leaves the type as it was last set.
 */
using UnityEngine;

public class GameModel {

	private static readonly GameModel instance = new GameModel();
	public static GameModel Instance {
		get {
			return instance;
		}
	}

	private int game_status;
	private int game_type;

	private GameModel() {
		
	}

	public void InitData(){
		//游戏状态初始化
		game_status = Constants.game_status_init;
	}

	public int Game_status
	{
		get{ return game_status; } 
		set{ game_status = value; }
	}

	public int Game_type
	{
		get{ return game_type; } 
		set{ game_type = value; }
	}

}
