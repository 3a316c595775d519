/*
 * Singleton storing the refill timers for ink, meteorite and vortex, plus three one-time click
 * flags that persist. Each flag is backed by an int in PlayerPrefs, 0 for false and 1 for true.
 * The getters reread it on every access, so the private bool fields only mirror the last value.
 */
using UnityEngine;

public class GameUiModel {

	private static readonly GameUiModel instance = new GameUiModel();
	public static GameUiModel Instance {
		get {
			return instance;
		}
	}

	private GameUiModel() {
		
	}

	/// <summary>
	/// The timers start at -3, so the first refill waits three seconds beyond its reply time; the
	/// reply times themselves are untouched.
	/// </summary>
	public void InitData(){
		//游戏状态初始化
		Ink_pass_time = -3;
		Meteorite_pass_time = -3;
		Vortex_pass_time = -3;
	}

	private float vortex_pass_time = 0;//创建漩涡流失时间
	/// <summary>
	/// Seconds between vortex refills; GameUiController.Update compares Vortex_pass_time against
	/// it.
	/// </summary>
	private float vortex_reply_time = 1;

	public float Vortex_pass_time
	{
		get{ return vortex_pass_time; } 
		set{ vortex_pass_time = value; }
	}

	public float Vortex_reply_time
	{
		get{ return vortex_reply_time; } 
		set{ vortex_reply_time = value; }
	}

	private float meteorite_pass_time = 0;//创建流星流失时间
	private float meteorite_reply_time = 1;

	public float Meteorite_pass_time
	{
		get{ return meteorite_pass_time; } 
		set{ meteorite_pass_time = value; }
	}

	public float Meteorite_reply_time
	{
		get{ return meteorite_reply_time; } 
		set{ meteorite_reply_time = value; }
	}

	private float ink_pass_time = 0;//墨水流失时间
	private float ink_reply_time = 1;

	public float Ink_pass_time
	{
		get{ return ink_pass_time; } 
		set{ ink_pass_time = value; }
	}

	public float Ink_reply_time
	{
		get{ return ink_reply_time; } 
		set{ ink_reply_time = value; }
	}

	private bool isClickUpgrade = false;

	public bool IsClickUpgrade
	{
		get{ 
			// A missing key is first written as 0, so reading the flag also creates the entry.
			if(!PlayerPrefs.HasKey("isClickUpgradebflbh"))
			{
				PlayerPrefs.SetInt("isClickUpgradebflbh",0);
			}
			int clicked = PlayerPrefs.GetInt ("isClickUpgradebflbh");
			isClickUpgrade = clicked == 0 ? false : true;
			return isClickUpgrade; 
		} 
		set
		{ 
			// Setting a flag writes it straight to PlayerPrefs; IsClickEndLess and IsClickStart
			// follow the same pattern under their own keys.
			isClickUpgrade = value;
			int clicked = isClickUpgrade == false ? 0 : 1;
			PlayerPrefs.SetInt ("isClickUpgradebflbh", clicked);
		}
	}

	private bool isClickEndLess = false;
	public bool IsClickEndLess
	{
		get{ 
			if(!PlayerPrefs.HasKey("isClickEndLessbflbh"))
			{
				PlayerPrefs.SetInt("isClickEndLessbflbh",0);
			}
			int clicked = PlayerPrefs.GetInt ("isClickEndLessbflbh");
			isClickEndLess = clicked == 0 ? false : true;
			return isClickEndLess; 
		} 
		set
		{ 
			isClickEndLess = value;
			int clicked = isClickEndLess == false ? 0 : 1;
			PlayerPrefs.SetInt ("isClickEndLessbflbh", clicked);
		}
	}

	private bool isClickStart = false;
	public bool IsClickStart
	{
		get{ 
			if(!PlayerPrefs.HasKey("isClickStartbflbh"))
			{
				PlayerPrefs.SetInt("isClickStartbflbh",0);
			}
			int clicked = PlayerPrefs.GetInt ("isClickStartbflbh");
			isClickStart = clicked == 0 ? false : true;
			return isClickStart; 
		} 
		set
		{ 
			isClickStart = value;
			int clicked = isClickStart == false ? 0 : 1;
			PlayerPrefs.SetInt ("isClickStartbflbh", clicked);
		}
	}
}
