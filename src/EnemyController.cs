/*
 * Singleton that spawns enemies from position data and picks their targets. In level mode,
 * BeginGame reads Resources/Level/level<n>, and a coroutine on EnemyView parses it into
 * EnemyModel.Enemy_pos_arr and spawns every group through RoleController; after one frame it sets
 * the attack mode to Attack_fort and has each soldier re-read it. EndlessController reuses
 * CreateEnmey with its own wave data. getAttackFortTarget picks which of the player's targets an
 * enemy attacks, using FortModel's destroyed flags.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 敌人怪物相关
/// </summary>
public class EnemyController
{
    private static readonly EnemyController instance = new EnemyController();

    private EnemyController() { }
    public static EnemyController Instance
    {
        get { return instance; }
    }

    #region 变量
    private EnemyView enemy_view;

    private EnemyModel enemy_model;

    private FortController fort_control;
    private FortModel fort_model;
    #endregion

    #region MONO
    public void OnSetUp()
    {
        // OnSetUp must run before BeginGame and getAttackFortTarget, since both rely on the fields
        // set here.
        enemy_view = GameObject.Find("game/EnemyView").GetComponent<EnemyView>();
        enemy_view.Init();
        enemy_model = EnemyModel.Instance;
        // GetMask returns a bitmask, which Physics.Raycast takes as its layer filter.
        enemy_model.Plane_layer = LayerMask.GetMask("plane");
        // The canvas size in UI units is cached for the UI-to-screen conversion.
        enemy_model.Uisize = enemy_view.canvas.GetComponent<RectTransform>().sizeDelta;
        fort_control = FortController.Instance;
        fort_model = FortModel.Instance;
    }
    #endregion

    #region 加载关卡数据

    /// <summary>
    /// 根据关卡读取json
    /// </summary>
    /// <param name="name">关卡名字</param>
    /// <returns></returns>
    public string LevelJsonRead(string name)
    {
        // Uses the same empty-to-null rule as the wave reader, with the level number appended to
        // "Level/level".
        string json = Resources.Load<TextAsset>("Level/level" + name).text;
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        else
        {
            return json;
        }
    }
    #endregion
    public void BeginGame(int level)
    {
        // Endless mode returns at once, because its waves come from EndlessController.
        if (GameModel.Instance.Game_type == Constants.game_type_wujin)
        {
            return;
        }
        enemy_model.Enemy_pos_arr.Clear();//怪物数据
        string res = LevelJsonRead(level.ToString());
        enemy_view.StartCoroutine(LoadMap(res));
    }

    private IEnumerator LoadMap(string res)
    {
        IDictionary jsonDic = LitJson.JsonMapper.ToObject(res);
        foreach (string box_name in jsonDic.Keys)
        {
            JsonData json = (JsonData)jsonDic[box_name];
            List<Date> dataList = new List<Date>();
            for (int i = 0; i < json.Count; i++)
            {

                JsonData point = json[i];
                System.Object x = point["x"];
                System.Object y = point["y"];
                System.Object z = point["z"];
                Date da = new Date();
                da.x = float.Parse(x.ToString());
                da.y = float.Parse(y.ToString());
                da.z = float.Parse(z.ToString());
                dataList.Add(da);
            }
            enemy_model.Enemy_pos_arr.Add(box_name, dataList);
        }
        // Level data spawns at the stored positions with no z offset.
        CreateEnmey(0, enemy_model.Enemy_pos_arr);
        // One frame passes between spawning and the attack-mode switch.
        yield return null;
        ChanegAttackType("Attack_fort");
    }

    /// <summary>
    /// 改变敌人攻击模式
    /// </summary>
    public void ChanegAttackType(string attack_type)
    {
        enemy_model.Attack_type = attack_type;
        if (RoleModel.Instance.Other_role_list.ContainsKey("all"))
        {
            // Walks the "all" list from the end so that each soldier calls GetAtkType and reads
            // the new mode.
            for (int i = RoleModel.Instance.Other_role_list["all"].Count - 1; i > -1; i--)//有多少战斗兵
            {
                RoleModel.Instance.Other_role_list["all"][i].GetComponent<BaseSoldiers>().GetAtkType();
            }
        }
    }


    /// <summary>
    /// 读取z轴出怪
    /// </summary>
    /// <param name="del_z">偏移量</param>/// <param name="enemy_pos_arr">怪物波段</param>
    public void CreateEnmey(float del_z, Dictionary<string, List<Date>> enemy_pos_arr)
    {

        // Each key is a spawn-group name mapped to a unit kind, and each point in its list spawns
        // one unit of that kind.
        foreach (KeyValuePair<string, List<Date>> item in enemy_pos_arr)
        {
            string name_str = item.Key;
            List<Date> all_list = item.Value;
            string obj_name = string.Empty;
            switch (name_str)
            {
                case "BowManBox":
                    obj_name = "bowman";
                    break;
                case "InfantryBox":
                    obj_name = "infantry";
                    break;
                case "CapsuleBox":
                    obj_name = "capsule";
                    break;
                case "BossBox1":
                    obj_name = "bigMan";
                    break;
                case "BossBox2":
                    obj_name = "dragon";
                    break;
                case "BossBox3":
                    obj_name = "ultraman";
                    break;
                case "BossBox4":
                    obj_name = "role_woodenHorse";
                    break;
                case "BossBox5":
                    obj_name = "robot";
                    break;
                case "BossBox6":
                    obj_name = "role_evil";
                    break;
                case "BossBox7":
                    obj_name = "role_giantGod";
                    break;
            }
            for (int i = 0; i < all_list.Count; i++)
            {
                Date da = all_list[i];
                // del_z shifts only z; a point (1, 0, 4) with del_z 20 spawns at (1, 0, 24).
                Vector3 end_pos = new Vector3(da.x, da.y, da.z + del_z);
                GameObject role_obj = RoleController.Instance.CreateToatlObj(obj_name, false, end_pos);//随从对象
                // A null result ends the whole call, so the remaining points and groups are not
                // spawned.
                if (role_obj == null)
                {
                    //游戏结束
                    return;
                }
            }
        }
    }

    /// <summary>
    /// UI坐标转物理坐标
    /// </summary>
    /// <param name="ui_pos"></param>
    private void CoverUiPosToPlanePos(string obj_name, Vector2 ui_pos)
    {
        // ui_pos is measured from the canvas centre in canvas units; dividing by the
        // canvas-to-screen ratio gives pixels, and half the screen is then added. For example, a
        // 1080×1920 canvas on a 540×960 screen turns ui_pos (100, 0) into offset (50, 0) and
        // screen point (320, 480).
        Vector2 c_position, offset;
        Vector2 uisize = enemy_model.Uisize;
        //先计算出UI上的点击位置
        offset.x = ui_pos.x / (uisize.x / Screen.width);
        offset.y = ui_pos.y / (uisize.y / Screen.height);
        c_position.x = offset.x + Screen.width / 2;
        c_position.y = offset.y + Screen.height / 2;
        //计算出的点击位置转换为射线
        Camera mainCamera = GameObject.Find("Game Camera").GetComponent<Camera>();
        Ray ray = mainCamera.ScreenPointToRay(c_position);
        //射线碰撞
        if (Physics.Raycast(ray, out RaycastHit hitInfo, 100, enemy_model.Plane_layer))//限制射线的距离长度，避免无线长。
        {
            Vector3 point = hitInfo.point;
            GameObject role_obj = RoleController.Instance.CreateToatlObj(obj_name, false, point);
            if (role_obj == null)
            {
                //游戏结束
                return;
            }
            // Units spawned this way are turned 180 degrees about y.
            role_obj.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
    }

    #region  攻击城塔

    /// <summary>
    /// 获取攻击城堡的目标
    /// </summary>
    public GameObject getAttackFortTarget(Vector3 pos)
    {
        // With both targets destroyed, every enemy goes for the player's main fort.
        if (fort_model.Left_is_des && fort_model.Right_is_des)
        {
            return FortModel.Instance.GameSelfFort;
        }

        // A destroyed target keeps float.MaxValue, so the surviving one wins the comparison; with
        // both alive, the nearer one wins and a tie goes to target two.
        float disOne = float.MaxValue;
        float disTwo = float.MaxValue;
        if (!fort_model.Left_is_des)
        {
            disOne = Vector3.Distance(pos, FortModel.Instance.GameSelfFortTargetOne.transform.position);
        }
        if (!fort_model.Right_is_des)
        {
            disTwo = Vector3.Distance(pos, FortModel.Instance.GameSelfFortTargetTwo.transform.position);
        }
        return disOne < disTwo ? FortModel.Instance.GameSelfFortTargetOne : FortModel.Instance.GameSelfFortTargetTwo;
    }
    #endregion
}
