/*
 * Singleton holding the current level, star count and attacked-enemy count, and writing the level
 * label in LevelView. Init must receive the view before UpdateLevelUi runs.
 */
using UnityEngine;

public class LevelModel {

	private LevelView level_view;
	private int level_star;
	private int atk_enemy_count;
	private int level;
	private static readonly LevelModel instance = new LevelModel();

	private LevelModel() { }

	public static LevelModel Instance
	{
		get { return instance; }
	}

	public void Init(LevelView level_view)
	{
		this.level_view = level_view;
		UpdateLevelUi();
	}

	public void UpdateLevelUi()
	{
		int level = GameData.Instance.PlayerData.Level;
		// The label uses the saved player level, not the Level property. Every 20th level (20, 40,
		// ...) is named an attack day and every other level a defence day.
		string chapter = level % 20 == 0 ? "进攻日" : "防守日";
		level_view.lv_name_lab.text = chapter + " " + level;
	}

	public int Level_star
	{
		get
		{
			return level_star;
		}

		set
		{
			level_star = value;
		}
	}

	public int Atk_enemy_count
	{
		get
		{
			return atk_enemy_count;
		}

		set
		{
			atk_enemy_count = value;
		}
	}

	public int Level
	{
		get
		{
			return level;
		}

		set
		{
			level = value;
		}
	}
}
