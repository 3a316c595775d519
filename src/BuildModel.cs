/// <summary>
/// Singleton holding map and fort object names, the resource indices chosen for the main screen and
/// the game scene, and a lookup that turns a type and level into resource index 0, 1 or 2. Callers
/// reach the one shared object through Instance and read or set indices through plain properties
/// that accept any int.
/// </summary>
public class BuildModel
{
    /// <summary>
    /// 主界面地图名称
    /// </summary>
    public const string mainMapName = "mainMap";
    /// <summary>
    /// 游戏场景地图名称
    /// </summary>
    public const string gameMapName = "gameMap";
    /// <summary>
    /// 主界面自己要塞名称
    /// </summary>
    public const string mainSelfFortName = "fort";
    /// <summary>
    /// 游戏场景自己要塞名称
    /// </summary>
    public const string gameSelfFortName = "fort";
    /// <summary>
    /// 地图另一个玩家要塞名称
    /// </summary>
    public const string gameEnemyFortName = "fort";
    /// <summary>
    /// 游戏场景自己要塞旌旗1名称
    /// </summary>
    public const string selfFortTargetOneName = "flag_med1";
    /// <summary>
    /// 游戏场景自己要塞旌旗2名称
    /// </summary>
    public const string selfFortTargetTwoName = "flag_med2";

    /// <summary>
    /// 主界面地图资源索引
    /// </summary>
    private int mainMapIndex = 0;

    /// <summary>
    /// Private, so the static instance below is the only object and every caller shares its
    /// indices.
    /// </summary>
    private BuildModel() {}

    /// <summary>
    /// 游戏场景地图资源索引
    /// </summary>
    private int gameMapIndex = 0;

    public static BuildModel Instance 
    {
        get { return instance; }
    }

    public int MainMapIndex { 
        get { return mainMapIndex;} 
        set { mainMapIndex = value;} 
    }

    /// <summary>
    /// 另一个玩家要塞资源索引
    /// </summary>
    private int gameEnemyFortIndex = 0;

    public int GameMapIndex { 
        get { return gameMapIndex;} 
        set { gameMapIndex = value;} 
    }

    /// <summary>
    /// 自己士兵资源索引
    /// </summary>
    private int soldierIndex = 0;

    public int GameEnemyFortIndex { 
        get { return gameEnemyFortIndex;} 
        set { gameEnemyFortIndex = value;} 
    }

    /// <summary>
    /// 选择要塞资源索引
    /// </summary>
    private int selfFortIndex = 0;

    public int SoldierIndex { 
        get { return soldierIndex;} 
        set { soldierIndex = value;} 
    }

    public int SelfFortIndex { 
        get { return selfFortIndex;} 
        set { selfFortIndex = value;} 
    }

    /// <summary>
    /// Returns 0 for any unmatched type or level. Type 1 steps by multiples of 20: 20 gives 0, 40
    /// to 80 give 1, and 100 or more give 2, while 30 or 90 stay 0.
    /// </summary>
    public int GetIndexByType(int type = 0, int level = 0) {
        int index = 0;
        if (type == 1) {
            if (level == 20) {
                index = 0;
            }

            if (level > 20 && level <= 80 && level % 20 == 0) {
                index = 1;
            }

            if (level >= 100 && level % 20 == 0) {
                index = 2;
            }
        } else if (type == 2) {
			// Type 2 ignores the level argument and buckets the player's level from GameData
			// instead: 1–10 gives 0, 11–20 gives 1, 21–30 gives 2.
			if (GameData.Instance.PlayerData.Level >= 1 && GameData.Instance.PlayerData.Level <= 10)
			{
				index = 0;
			}

			if (GameData.Instance.PlayerData.Level >= 11 && GameData.Instance.PlayerData.Level <= 20)
			{
				index = 1;
			}

			if (GameData.Instance.PlayerData.Level >= 21 && GameData.Instance.PlayerData.Level <= 30)
			{
				index = 2;
			}
        } else if (type == 3) {
			// Same buckets as type 2 but on the passed level, so 31 or more returns 0.
			if (level >= 1 && level <= 10) {
				index = 0;
			}
			if (level >= 11 && level <= 20) {
				index = 1;
			}
			if (level >= 21 && level <= 30) {
				index = 2;
			}
		}

		return index;
    }

    /// <summary>
    /// Created once when the type initializes, before Instance first returns it.
    /// </summary>
    private static readonly BuildModel instance = new BuildModel();
}
