/*
 * Singleton whose OnSetUp finds the LevelView in the scene, initialises it and hands it to
 * LevelModel. BeginGame then resets the stars to 3 and stores the level number in that model.
 */
using UnityEngine;

public class LevelController {

	private LevelView level_view;
	private LevelModel level_model;
	private static readonly LevelController instance = new LevelController();

	private LevelController() { }

	public static LevelController Instance
	{
		get { return instance; }
	}

	public void OnSetUp()
	{
		level_view = GameObject.Find("game/LevelView").GetComponent<LevelView>();
		level_view.Init();
		level_model = LevelModel.Instance;
		level_model.Init(level_view);
	}

	public void BeginGame(int level)
	{
		level_model.Level_star = 3;
		level_model.Level = level;
	}
}
