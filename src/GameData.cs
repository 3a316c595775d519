/*
 * Singleton holding game-wide data: the player and local save objects, level and boss tables keyed
 * by id, screen-fit values set at startup, and the mapping from level to advance tier.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

public class GameData {

	private static readonly GameData instance = new GameData();

	public static GameData Instance {
		get {
			return instance;
		}
	}

	//关卡总数量
	public int LevelMaxCount = 600;
	//波数总数量
	public int WaveMaxCount = 600;
	//手势总数量
	public int GesturesCount = 300;
	
	private float adapte_len;//界面适配比例
	/// <summary>
	/// GameMain.Start sets this once from the screen size, measured against a 750x1334 reference.
	/// </summary>
	private float sreen_scale;

	/// <summary>
	/// Both save objects are created along with the singleton, so they exist before any load.
	/// </summary>
	private PlayerData playerData =  new PlayerData();
	private LocalData localData = new LocalData ();
	//写死的游戏数据表
	private Dictionary<int ,ServerData.LevelData> levelData = new Dictionary<int ,ServerData.LevelData>();
	private Dictionary<string ,ServerData.BossData> bossData = new Dictionary<string ,ServerData.BossData>();

	//进阶槽位设置
	private int[] advanced_arr = new int[]{ 5, 30, 80, 130, 300, 900 };

	//Bossid的保存
	private  List<int> bossId_arr= new List<int>();

	private GameData() {
		
	}


	public PlayerData PlayerData {
		get{ return playerData; } 
		set{ playerData = value; }
	}

	public Dictionary<int ,ServerData.LevelData> LevelData
	{
		get{ return levelData; } 
		set{ levelData = value; }
	}

	public Dictionary<string ,ServerData.BossData> BossData
	{
		get{ return bossData; } 
		set{ bossData = value; }
	}

	public int[] Advanced_arr
	{
		get{ return advanced_arr; } 
		set{ advanced_arr = value; }
	}

	public float Adapte_len
	{
		get{ return adapte_len; } 
		set{ adapte_len = value; }
	}

	public float Sreen_scale
	{
		get{ return sreen_scale; } 
		set{ sreen_scale = value; }
	}

	public LocalData LocalData{
		get{ return localData; }
		set{ localData = value; }
	}

	public List<int> BossId_arr
	{
		get{ return bossId_arr; } 
		set{ bossId_arr = value; }
	}

	/// <summary>
	/// get advance level through system level
	/// </summary>
	/// <param name="lv">Lv.</param>
	public int GetAdvanceLv(int lv){
		// Clamps lv to 900, then maps ranges to tiers 1 to 6 using the same bounds as
		// advanced_arr, written out here rather than read from it. For example, 45 gives 3, and
		// 1000 clamps to 900 and gives 6; a negative lv matches no range and also falls to 6.
		int value = 0;
		lv = lv > 900 ? 900 : lv;

		if (lv >= 0 && lv < 5) {
			value = 1;
		} else if (lv >= 5 && lv < 30) {
			value = 2;
		} else if (lv >= 30 && lv < 80) {
			value = 3;
		} else if (lv >= 80 && lv < 130) {
			value = 4;
		} else if (lv >= 130 && lv < 300) {
			value = 5;
		} else if (lv >= 300 && lv < 900) {
			value = 6;
		} else {
			value = 6;
		}

		return value;
	}
}
