/*
 * Keeps one shared instance holding the list of bosses whose Lock_type is "level". It answers
 * which of them is collecting pieces now and which icon row that boss uses. GetLevelBossId must
 * fill the list before GetFirstBossId can find anything; with an empty list GetFirstBossId returns
 * 5003.
 */
using System.Collections.Generic;

/// <summary>
/// 获取宠物的bossID
/// </summary>
public class WinResultModel
{
    private WinResultModel()
    {
    }

    private static readonly WinResultModel instance = new WinResultModel();

    public static WinResultModel Instance
    {
        get
        {
            return instance;
        }
    }

    List<int> bossId_level = new List<int>();
 
    public List<int> BossId_level { get => bossId_level; set => bossId_level = value; }

    /// <summary>
    /// Adds every boss in GameData.BossId_arr whose Lock_type is "level". It appends without
    /// clearing, so each call adds the ids again.
    /// </summary>
    public void GetLevelBossId() {
        for (int i = 0; i < GameData.Instance.BossId_arr.Count; i++) {

            ServerData.BossData bossData = GameData.Instance.BossData[GameData.Instance.BossId_arr[i].ToString()];
            if (bossData.Lock_type == "level")
            {

                bossId_level.Add(int.Parse(bossData.Id));
            }
        }
    }

    public int GetFirstBossId() {
        int bossId = -1;
        for (int i = 0; i < BossId_level.Count; i++)
        {
            ServerData.BossData bossData = GameData.Instance.BossData[BossId_level[i].ToString()];
            // The answer is the first listed boss that is not locked and is below ten pieces. A
            // boss at ten is unlocked on the way, and the walk goes on to the next entry.
            if (!bossData.Is_lock)
            {
                if (bossData.Lock_prog == 10) {
                    NetController.Instance.UnlockBoss(bossData.Id);
                    GetFirstBossId();
                } else {
                    bossId = int.Parse(bossData.Id);
                    break;
                }
            }
        }
        // When no boss qualifies, 5003 is returned.
        if (bossId == -1) {
            return 5003;

        }
        return bossId;
    }

    public int GetIconIndex() {
        // Ids 5001, 5002 and 5003 map to rows 0, 1 and 2, and any other id gives 0. The lookup
        // runs GetFirstBossId again, with the same unlock calls.
        int bossId = GetFirstBossId();
        int iconIndex = 0;
        if (bossId == 5001)
        {
            iconIndex = 0;
        }
        if (bossId == 5002)
        {
            iconIndex = 1;
        }

        if (bossId == 5003)
        {
            iconIndex = 2;
        }
        return iconIndex;
    }

}
