/*
 * A singleton holding boss lookup tables and derived values. Its getters rebuild fixed id-to-text
 * and id-to-sprite-index maps on each read. BossCount pads the owned boss list to whole pages of
 * six. GetBossStatus scans GameData for a boss with Is_lock set and Is_get clear.
 */
using System.Collections.Generic;
using UnityEngine;

public class WinBossModel
{

    private WinBossModel() { }
    private static readonly WinBossModel instance = new WinBossModel();
    public static WinBossModel Instance
    {
        get { return instance; }
    }



    int bossCount = 0;
    public int BossCount
	{
		get
		{
            // Six or fewer returns the count as is. Above six it rounds up to a multiple of six,
            // so 7 gives 12, 12 stays 12 and 13 gives 18.
            if (GameData.Instance.BossId_arr.Count <= 6)
			{
                bossCount = GameData.Instance.BossId_arr.Count;


            }
            else
			{
                if (GameData.Instance.BossId_arr.Count % 6 == 0)
				{
                    bossCount = GameData.Instance.BossId_arr.Count;
                } else
				{
                    var n = GameData.Instance.BossId_arr.Count / 6;
                    n = n + 1;
                    bossCount = 6 * n;

                }
			}
            return bossCount;
        }
	}
    

    /// <summary>
    /// BossId对应的解锁说明
    /// </summary>
    Dictionary<int, string> unlockDic = new Dictionary<int, string>();
    public Dictionary<int, string> UnlockDic
    {
        get
        {
            // These seven entries are rewritten on every read. A dictionary passed to the setter
            // keeps its other keys but loses any different text for these ids.
            unlockDic[4000] = "默认解锁";
            unlockDic[5001] = "通关解锁";
            unlockDic[5002] = "通关解锁";
            unlockDic[5003] = "通关解锁";

            unlockDic[5004] = "通关100关解锁";
            unlockDic[5005] = "7日签到解锁";
            unlockDic[5006] = "完成任务解锁";
            return unlockDic;
        }
        set
        {
            unlockDic = value;
        }
    }

    Dictionary<int, int> monsterIcon = new Dictionary<int, int>();

    /// <summary>
    /// BossId对应的boss大图标索引
    /// </summary>
    public Dictionary<int, int> MonsterIcon
	{
		get
		{
            // Large icon indices run 0..5 in id order, and 4000 has no entry here.
            monsterIcon[5001] = 0;
            monsterIcon[5002] = 1;
            monsterIcon[5003] = 2;
            monsterIcon[5004] = 3;
            monsterIcon[5005] = 4;
            monsterIcon[5006] = 5;
            return monsterIcon;
        }
	}
    Dictionary<int, int> monsterItemIcon = new Dictionary<int, int>();

    /// <summary>
    /// BossId对应的boss小图标索引,小图标是图片1个，reslut 2个
    /// </summary>
    public Dictionary<int, int> MonsterItemIcon
	{
		get
		{
            // Indices step by two because each boss owns a pair of small sprites, and WinBossItem
            // adds 1 to pick the second.
            monsterItemIcon[4000] = 0;
            monsterItemIcon[5001] = 2;
            monsterItemIcon[5002] = 4;
            monsterItemIcon[5003] = 6;
            monsterItemIcon[5004] = 8;
            monsterItemIcon[5005] = 10;
            monsterItemIcon[5006] = 12;
            return monsterItemIcon;
		}
	}

    Dictionary<int, GameObject> monster = new Dictionary<int, GameObject>();

    public Dictionary<int, GameObject> Monster { get => monster; set => monster = value; }

    /// <summary>
    /// 是否有派遣的boss选择
    /// </summary>
    public bool GetBossStatus()
	{
		bool statusPai = false;
        // Returns true at the first match, and an empty list gives false.
        for (int i = 0; i < GameData.Instance.BossId_arr.Count; i++)
        {
            var item = GameData.Instance.BossData[GameData.Instance.BossId_arr[i].ToString()];
            var status = item.Is_lock && !item.Is_get;
            if (status)
            {
                statusPai = true;
                break;
            }
        }
        return statusPai;
    }
}
