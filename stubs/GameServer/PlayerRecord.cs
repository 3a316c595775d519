// Stand-in for the game's server: the one in-memory player record (user fields, level stars,
// bosses, seven-day sign-in, daily and one-off tasks) and the reads and writes the game's
// requests make on it. Every method that reads or changes the record takes its lock.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Nodes;

namespace GameServer
{
    internal sealed class PlayerRecord
    {
        /// <summary>GameData.LevelMaxCount: the level list holds levels 1 to this.</summary>
        public const int LevelMaxCount = 600;

        /// <summary>Pieces that complete a boss (WinCommonResult, WinTaskItem compare with 10).</summary>
        const int PiecesPerBoss = 10;

        /// <summary>Sign-in days in one round (WinTaskView, WinSignModel).</summary>
        const int SignDays = 7;

        // Task status codes (WinTaskList): 0 in progress, 1 claimable, 2 claimed.
        const int TaskInProgress = 0;
        const int TaskClaimable = 1;
        const int TaskClaimed = 2;

        // reward_type values; the game pays rewards itself, these only describe them.
        const int RewardCoins = 1;
        const int RewardBossPieces = 2;
        const int RewardBoss = 3;

        sealed class Boss
        {
            public string Id;
            public bool IsLock;   // true means unlocked: NetController.UnlockBoss sets Is_lock = true
            public int LockLevel;
            public string LockType;
            public int LockProg;
            public bool IsGet;
        }

        sealed class GameTask
        {
            public int Id;
            public string Tag;
            public bool IsDay;
            public int Count;
            public string Detail;
            public int RewardType;
            public int RewardCount; // for coin rewards the count follows the level, see RewardCountOf
            public int PassCount;
            public int Status;
        }

        readonly object gate = new object();
        readonly bool gameMaster;

        // The fields api/updateUserInfo may change, with the starting values of PlayerData.
        readonly Dictionary<string, double> user = new Dictionary<string, double>(StringComparer.Ordinal)
        {
            { "level", 1 },
            { "coin", 1000 },
            { "ink_lv", 1 },
            { "solder_lv", 1 },
            { "castle_lv", 1 },
            { "use_boss_id", -1 }, // the game reads -1 as boss 4000
        };

        // The level reported is never below the level after the highest one saved with
        // bflbh/saveLevel: the game sends both saveLevel and updateUserInfo("level", 1) for one win,
        // in either order, and the level must go up by one, not two.
        int levelFloor = 1;

        readonly int[] stars = new int[LevelMaxCount + 1];

        readonly List<Boss> bosses = new List<Boss>();
        readonly List<GameTask> tasks = new List<GameTask>();

        int signDay = 1;
        readonly bool[] signed = new bool[SignDays + 1];
        DateTime lastSignDate = DateTime.MinValue;

        DateTime dayTaskDate;

        public PlayerRecord(bool gameMaster)
        {
            this.gameMaster = gameMaster;

            // BossId_arr order; TouchView.CreateBossByID picks the unit by this index.
            // 4000 is unlocked and in use from the start; 5001-5003 unlock with pieces won in
            // levels (lock_type "level", WinResultModel); 5004 with the level-100 task; 5005 on day
            // 7 of the sign-in; 5006 with pieces from the one-off tasks.
            AddBoss("4000", true, true, "default", 0);
            AddBoss("5001", false, false, "level", 10);
            AddBoss("5002", false, false, "level", 20);
            AddBoss("5003", false, false, "level", 30);
            AddBoss("5004", false, false, "task", 100);
            AddBoss("5005", false, false, "sign", 0);
            AddBoss("5006", false, false, "task", 0);

            // Tags are the ones WinTaskModel.saveTaskCount is called with.
            AddTask(1, "level1", true, 3, "闯关3次", RewardCoins, 0);
            AddTask(2, "success", true, 3, "胜利3次", RewardCoins, 0);
            AddTask(3, "ad1", false, 1, "观看1次视频", RewardBossPieces, 1);
            AddTask(4, "ad2", false, 3, "观看3次视频", RewardBossPieces, 2);
            AddTask(5, "ad3", false, 5, "观看5次视频", RewardBossPieces, 3);
            AddTask(6, "level2", false, 1, "通关第100关", RewardBoss, 1);
            AddTask(7, "level3", false, 1, "通关第150关", RewardBossPieces, 2);
            AddTask(8, "level4", false, 1, "通关第200关", RewardBossPieces, 2);

            dayTaskDate = Today();
        }

        void AddBoss(string id, bool unlocked, bool got, string lockType, int lockLevel)
        {
            bosses.Add(new Boss { Id = id, IsLock = unlocked, IsGet = got, LockType = lockType, LockLevel = lockLevel, LockProg = 0 });
        }

        void AddTask(int id, string tag, bool isDay, int count, string detail, int rewardType, int rewardCount)
        {
            tasks.Add(new GameTask { Id = id, Tag = tag, IsDay = isDay, Count = count, Detail = detail, RewardType = rewardType, RewardCount = rewardCount });
        }

        static DateTime Today()
        {
            return DateTime.Now.Date;
        }

        public static JsonObject Ok()
        {
            return new JsonObject { ["code"] = 1 };
        }

        public static JsonObject Error(string message)
        {
            return new JsonObject { ["code"] = 0, ["msg"] = message };
        }

        static JsonNode Number(double value)
        {
            if (value == Math.Floor(value) && Math.Abs(value) < 1e15)
            {
                return JsonValue.Create((long)value);
            }
            return JsonValue.Create(value);
        }

        int ReportedLevel()
        {
            return Math.Max((int)user["level"], levelFloor);
        }

        // ---- api/getUserInfo, api/updateUserInfo ----

        public JsonObject GetUserInfo()
        {
            lock (gate)
            {
                var data = new JsonObject();
                data["level"] = ReportedLevel();
                data["coin"] = Number(user["coin"]);
                data["ink_lv"] = Number(user["ink_lv"]);
                data["solder_lv"] = Number(user["solder_lv"]);
                data["castle_lv"] = Number(user["castle_lv"]);
                data["use_boss_id"] = Number(user["use_boss_id"]);
                data["total_level_config"] = LevelMaxCount;
                JsonObject reply = Ok();
                reply["data"] = data;
                return reply;
            }
        }

        /// <summary>updateType 1 adds value to the field, 2 sets it (UserData.use_boss_id = 2).</summary>
        public JsonObject UpdateUserInfo(string key, double value, int updateType)
        {
            lock (gate)
            {
                if (key == null || !user.ContainsKey(key))
                {
                    return Error("unknown key " + key);
                }
                if (updateType == 1)
                {
                    user[key] += value;
                }
                else if (updateType == 2)
                {
                    user[key] = value;
                }
                else
                {
                    return Error("unknown updateType " + updateType);
                }
                return Ok();
            }
        }

        // ---- bflbh/getLevelList, bflbh/saveLevel ----

        public JsonObject GetLevelList()
        {
            lock (gate)
            {
                var list = new JsonArray();
                for (int level = 1; level <= LevelMaxCount; level++)
                {
                    list.Add(new JsonObject { ["level"] = level, ["star"] = stars[level] });
                }
                JsonObject reply = Ok();
                reply["data"] = new JsonObject { ["level_data"] = list };
                return reply;
            }
        }

        /// <summary>Sets the level's stars (0 = not played) and raises the player past that level.</summary>
        public JsonObject SaveLevel(int level, int star)
        {
            lock (gate)
            {
                if (level < 1 || level > LevelMaxCount)
                {
                    return Error("no level " + level);
                }
                if (star < 0 || star > 3)
                {
                    return Error("bad star " + star);
                }
                stars[level] = star;
                levelFloor = Math.Max(levelFloor, level + 1);
                return Ok();
            }
        }

        // ---- bflbh/getBossList, bflbh/unlockBoss, Bflbh/getBoss, bflbh/addBossProg ----

        public JsonObject GetBossList()
        {
            lock (gate)
            {
                var list = new JsonArray();
                foreach (Boss boss in bosses)
                {
                    list.Add(new JsonObject
                    {
                        ["id"] = boss.Id,
                        ["is_lock"] = boss.IsLock ? 1 : 0,
                        ["lock_level"] = boss.LockLevel,
                        ["lock_type"] = boss.LockType,
                        ["lock_prog"] = boss.LockProg,
                        ["isGet"] = boss.IsGet ? 1 : 0,
                    });
                }
                JsonObject reply = Ok();
                reply["data"] = new JsonObject { ["boss_data"] = list };
                return reply;
            }
        }

        Boss FindBoss(string id)
        {
            return bosses.Find(b => b.Id == id);
        }

        public JsonObject UnlockBoss(string id)
        {
            lock (gate)
            {
                Boss boss = FindBoss(id);
                if (boss == null)
                {
                    return Error("no boss " + id);
                }
                boss.IsLock = true;
                return Ok();
            }
        }

        public JsonObject GetBoss(string id)
        {
            lock (gate)
            {
                Boss boss = FindBoss(id);
                if (boss == null)
                {
                    return Error("no boss " + id);
                }
                // Not checked against is_lock: WinResultView.ShowProg offers the claim of a boss
                // whose tenth piece it has just added, before anything sends bflbh/unlockBoss.
                boss.IsGet = true;
                return Ok();
            }
        }

        public JsonObject AddBossProg(string id, int count)
        {
            lock (gate)
            {
                Boss boss = FindBoss(id);
                if (boss == null)
                {
                    return Error("no boss " + id);
                }
                boss.LockProg += count;
                return Ok();
            }
        }

        // ---- api/getSginList, api/doSgin ----

        /// <summary>
        /// One day is signed per calendar day: once today's day is signed, the next day comes on the
        /// next date; after day 7 a new round starts at day 1.
        /// </summary>
        void AdvanceSignDay()
        {
            if (!signed[signDay] || lastSignDate >= Today())
            {
                return;
            }
            if (signDay < SignDays)
            {
                signDay++;
            }
            else
            {
                Array.Clear(signed);
                signDay = 1;
            }
        }

        public JsonObject GetSignList()
        {
            lock (gate)
            {
                AdvanceSignDay();
                int gold = 100 * ReportedLevel() + 100; // what WinTaskView pays for a gold day
                var list = new JsonArray();
                for (int day = 1; day <= SignDays; day++)
                {
                    bool hero = day == SignDays;
                    list.Add(new JsonObject
                    {
                        ["day"] = day,
                        ["state"] = signed[day] ? 1 : 0,
                        ["award_type"] = hero ? "hero" : "gold",
                        ["award"] = hero ? "5005" : gold.ToString(CultureInfo.InvariantCulture),
                    });
                }
                JsonObject reply = Ok();
                reply["day"] = signDay;
                reply["data"] = list;
                return reply;
            }
        }

        public JsonObject DoSign()
        {
            lock (gate)
            {
                AdvanceSignDay();
                if (signed[signDay])
                {
                    return Error("already signed today");
                }
                signed[signDay] = true;
                lastSignDate = Today();
                return Ok();
            }
        }

        // ---- tasks ----

        void ResetDayTasksOnNewDate()
        {
            DateTime today = Today();
            if (dayTaskDate == today)
            {
                return;
            }
            dayTaskDate = today;
            foreach (GameTask task in tasks)
            {
                if (task.IsDay)
                {
                    task.PassCount = 0;
                    task.Status = TaskInProgress;
                }
            }
        }

        int RewardCountOf(GameTask task)
        {
            // WinTaskItem pays 100 * level + 100 coins for the coin tasks.
            return task.RewardType == RewardCoins ? 100 * ReportedLevel() + 100 : task.RewardCount;
        }

        /// <summary>The daily list names a task's tag "type", the one-off list names it "tag".</summary>
        public JsonObject GetTaskList(bool isDay)
        {
            lock (gate)
            {
                ResetDayTasksOnNewDate();
                var list = new JsonArray();
                foreach (GameTask task in tasks)
                {
                    if (task.IsDay != isDay)
                    {
                        continue;
                    }
                    list.Add(new JsonObject
                    {
                        ["id"] = task.Id,
                        [isDay ? "type" : "tag"] = task.Tag,
                        ["status"] = task.Status,
                        ["pass_count"] = task.PassCount,
                        ["count"] = task.Count,
                        ["detail"] = task.Detail,
                        ["reward_type"] = task.RewardType,
                        ["reward_count"] = RewardCountOf(task),
                    });
                }
                JsonObject reply = Ok();
                reply["data"] = list;
                return reply;
            }
        }

        /// <summary>Adds count to the tasks with this tag, up to their count; a full task becomes claimable.</summary>
        public JsonObject SaveTaskCount(bool isDay, string tag, int count)
        {
            lock (gate)
            {
                ResetDayTasksOnNewDate();
                if (count < 1)
                {
                    return Error("bad count " + count);
                }
                bool found = false;
                foreach (GameTask task in tasks)
                {
                    if (task.IsDay != isDay || task.Tag != tag)
                    {
                        continue;
                    }
                    found = true;
                    if (task.Status != TaskInProgress)
                    {
                        continue;
                    }
                    task.PassCount = Math.Min(task.Count, task.PassCount + count);
                    if (task.PassCount >= task.Count)
                    {
                        task.Status = TaskClaimable;
                    }
                }
                return found ? Ok() : Error("no task " + tag);
            }
        }

        /// <summary>Marks a claimable task claimed. The game pays the reward itself.</summary>
        public JsonObject GetTaskReward(bool isDay, int taskId)
        {
            lock (gate)
            {
                ResetDayTasksOnNewDate();
                GameTask task = tasks.Find(t => t.IsDay == isDay && t.Id == taskId);
                if (task == null)
                {
                    return Error("no task " + taskId);
                }
                if (task.Status != TaskClaimable)
                {
                    return Error(task.Status == TaskClaimed ? "already claimed" : "not done");
                }
                task.Status = TaskClaimed;
                return Ok();
            }
        }

        // ---- gameapi/getSwitcherList ----

        /// <summary>GameMasterModel reads only the "gameMaster" code; status "1" turns it on.</summary>
        public JsonObject GetSwitcherList()
        {
            JsonObject reply = Ok();
            reply["data"] = new JsonArray
            {
                new JsonObject
                {
                    ["type"] = "switch",
                    ["name"] = "gameMaster",
                    ["code"] = "gameMaster",
                    ["status"] = gameMaster ? "1" : "0",
                },
            };
            return reply;
        }
    }
}
