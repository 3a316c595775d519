/*
 * Spawns, tracks and recycles units for both sides and picks their attack targets. OnSetUp must
 * run first: it binds the scene's RoleView and passes it to the RoleModel singleton, whose
 * per-name lists every other method reads and writes. A drawn path goes through CreateRoleByPoint,
 * which spaces units along it. CreateToatlObj dispatches by name to one create method, which takes
 * a pooled object from RoleView, initialises its component and files it under its own name and
 * under "all". Recover and RecoverAll undo this and hand objects back to NodePool. Recover also
 * switches attack modes, or ends the level, when a side runs out of units.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleController
{
    private static readonly RoleController instance = new RoleController();
    public static RoleController Instance => instance; // 设置为单例模式

    private RoleView role_view; //生物控制器view层
    private RoleModel role_model; //生物控制器的model层

    /// <summary>
    /// Carries the position of the most recent unit between CreateCountObj calls, so each segment
    /// keeps spacing from where the previous one stopped rather than from the path point.
    /// </summary>
    private Vector3 last_create_pos; // 最后一个生成的生物位置

    /// <summary>
    /// Private so the static instance is the only one.
    /// </summary>
    private RoleController()
    {
    }

    // 初始设置
    public void OnSetUp()
    {
        // Throws if the scene has no game/RoleView object or it lacks a RoleView component; the
        // view is initialised before the model receives it.
        role_view = GameObject.Find("game/RoleView").GetComponent<RoleView>();
        role_view.Init();
        role_model = RoleModel.Instance;
        role_model.OnSetUp(role_view);
    }
    /// <summary>
    /// Resets for a new round. ChanegAttackType runs before RecoverAll, so it notifies units still
    /// alive from the last round before the lists are cleared and every unit, bullet and effect is
    /// sent back to the pool.
    /// </summary>
    public void BeginGame(){
        ChanegAttackType("Attack_role");
        RecoverAll();
        EffectControl.Instance.RecoverAllEffect();

    }
    /// <summary>
    /// 改变攻击类型
    /// </summary>
    /// <param name="attack_type"></param>
    public void ChanegAttackType(string attack_type)
    {
        // The model value is written before the loop so a unit that reads it inside GetAtkType
        // sees the new type.
        role_model.Attack_type = attack_type;
        if (role_model.Self_role_list.ContainsKey("all"))
        {
            // Walks from the end so the index stays valid if a call removes its unit from the
            // list.
            for (int i = role_model.Self_role_list["all"].Count - 1; i > -1; i--)
            { 
                role_model.Self_role_list["all"][i].GetComponent<BaseSoldiers>().GetAtkType();
            }
        }
    }

    /// <summary>
    /// 按照点位创建生物
    /// </summary>
    /// <param name="_point">点位集合</param>
    /// <param name="obj_name">生物的名字</param>
    /// <param name="isself">是否是自己的生物</param>
    public void CreateRoleByPoint(List<Vector3> _point,string obj_name,bool isself){
        // Reset before each path; the first point overwrites it anyway.
        last_create_pos = new Vector3(0,1,0); // 重置每次创建最开始的位置
        int count = 0;
        foreach(Vector3 p in _point){
            Vector3 create_pos = p;
            create_pos += new Vector3(0,1,0); // 向上移动
            // The first point has no predecessor, so a unit is placed on it directly and it
            // becomes the anchor; the CreateCountObj call for it then measures a distance of zero.
            if(count == 0){ // 直接创建第一个位置
                last_create_pos = create_pos;
                CreateToatlObj(obj_name,isself,create_pos);
                additionalCreat(obj_name,isself,create_pos);
            }
            bool is_end_point = false;
            // Only the last point gets one extra unit, which fills the gap left by flooring the
            // count.
            if(count == _point.Count-1){
                is_end_point = true;
            }
            CreateCountObj(create_pos,obj_name,isself,is_end_point); // 两点之间插值处理
            count+=1;
        }
        // Once own units exist, enemies are switched to attacking units.
        EnemyController.Instance.ChanegAttackType("Attack_role");
    }
    private void CreateCountObj(Vector3 pot,string obj_name,bool isself,bool is_end_point){
        // Worked example: anchor (0,1,0), point (5,1,0), bowman spacing 2 give distance 5 and
        // floor(5/2)=2 units at x=2 and x=4, plus one at x=6 if this is the end point. The anchor
        // then ends at the last unit placed, not at the point itself.
        float dis =Mathf.Abs(Util.CountDis(pot,last_create_pos));// 求两点之间距离
        // The step uses only the x and z parts of this direction, so units advance in the ground
        // plane and keep the anchor's height.
        Vector3 need_move_data = (pot-last_create_pos).normalized; // 求方向单位向量
        float x_dis = need_move_data.x; // 求x轴方向的距离
        float z_dis = need_move_data.z; // 求z轴方向的距离
        // Throws KeyNotFoundException for a name missing from RoleModel's spacing table.
        float role_del_dis =  role_model.Role_del_dis[obj_name]; // 求生物切换排序的距离
        int create_count =(int)Mathf.Floor(dis/role_del_dis); // 求出正常应该创建多少个
        if(is_end_point){ // 如果是最后一个，多创建一个
            create_count+=1;
        }
        for(int i=0;i<create_count;i++){
            Vector3 create_pos = last_create_pos + new Vector3(x_dis*role_del_dis,0,z_dis*role_del_dis);
            CreateToatlObj(obj_name,isself,create_pos);
            last_create_pos = create_pos;
            additionalCreat(obj_name,isself,create_pos);
        }
    }

    // 多创建其他的单位
    private void additionalCreat(string obj_name,bool isself,Vector3 pos){
        // Only own infantry and bowmen get a second unit, placed 1.5 or 2 behind on z. It goes
        // through CreateToatlObj, so it is not doubled again and does not move the anchor.
        if(!isself){
            return;
        }
        switch(obj_name){
            case "infantry":
                CreateToatlObj(obj_name,isself,pos+new Vector3(0,0,-1.5f));
                break;
            case "bowman":
                CreateToatlObj(obj_name,isself,pos+new Vector3(0,0,-2f));
                break;
        }
    }
    /// <summary>
    /// 创建一个生物
    /// </summary>
    /// <param name="obj_name">
    /// 
    ///  - `bowman` :弓箭手
    ///  - `capsule` :方阵
    ///  - `infantry` :步兵
    ///  - `dragon` :boss 龙
    ///  - `bigMan` :大汉
    ///  - `ultraman` :奥特曼
    ///  - `role_woodenHorse` :木马
    ///  - `robot` :变形金刚
    ///  - `role_evil` :奥特曼黑暗兄弟
    ///  - `role_giantGod` :圣斗士女神
    /// 
    /// </param>
    /// <param name="isself">是不是自己的生物</param>
    /// <param name="pos">生成生物的位置</param>
    public GameObject CreateToatlObj(string obj_name,bool isself,Vector3 pos){
        // Any exception while creating, such as an unknown name reaching RoleView or a prefab
        // without the expected component, is caught and reported as null; a name matching no case
        // here also returns null.
        try{
            GameObject back_obj=null;
            switch(obj_name){
                case "bowman":
                    back_obj = CreateBowman(isself,pos);
                break;
                case "capsule":
                    back_obj = CreateCapsuleItem(isself,pos);
                break;
                case "infantry":
                    back_obj = CreateInfantryItem(isself,pos);
                break;
                case "bigMan":
                    back_obj = CreateBigManItem(isself,pos);
                break;
                case "dragon":
                    back_obj = CreateBossDragon(isself,pos);
                break;
                case "ultraman":
                    back_obj = CreateUltramam(isself,pos);
                break;
                case "role_woodenHorse":
                    back_obj = CreateWoodenHorse(isself,pos);
                break;
                case "robot":
                    back_obj = CreateRobot(isself,pos);
                break;
                case "role_evil":
                    back_obj = CreateEvil(isself,pos);
                break;
                case "role_giantGod":
                    back_obj = CreateGiantGod(isself,pos);
                break;
            }
            return back_obj;
        }catch(System.Exception){
            return null;
        }
    }
    // 创建弓箭手
    public GameObject CreateBowman(bool isself,Vector3 pos){
        // Each create method keeps the same order: take a pooled object, call Init on its
        // type-specific component, then register it under its own name and under "all", the list
        // that targeting and recovery rely on.
        GameObject back_obj = role_view.CreateRoleObj("bowman",pos,isself);
        back_obj.GetComponent<BowmanItem>().Init(isself);
        role_model.PutList("bowman",isself,back_obj);
        role_model.PutList("all",isself,back_obj);
        return back_obj;
    }
    // 创建方阵
    public GameObject CreateCapsuleItem(bool isself,Vector3 pos){
        GameObject back_obj = role_view.CreateRoleObj("capsule",pos,isself);
        back_obj.GetComponent<CapsuleItem>().Init(isself);
        role_model.PutList("capsule",isself,back_obj);
        role_model.PutList("all",isself,back_obj);
        return back_obj;
    }
    // 创建步兵
    public GameObject CreateInfantryItem(bool isself,Vector3 pos){
        GameObject back_obj = role_view.CreateRoleObj("infantry",pos,isself);
        back_obj.GetComponent<InfantryItem>().Init(isself);
        role_model.PutList("infantry",isself,back_obj);
        role_model.PutList("all",isself,back_obj);
        return back_obj;
    }
    // 创建大汉
    public GameObject CreateBigManItem(bool isself,Vector3 pos){
        GameObject back_obj = role_view.CreateRoleObj("bigMan",pos,isself);
        back_obj.GetComponent<BigManItem>().Init(isself);
        role_model.PutList("bigMan",isself,back_obj);
        role_model.PutList("all",isself,back_obj);
        return back_obj;
    }
    // 创建BOSS龙
    public GameObject CreateBossDragon(bool isself,Vector3 pos){
        // The dragon is raised 5 units above the requested point before spawning.
        pos+=new Vector3(0,5,0);
        GameObject back_obj = role_view.CreateRoleObj("dragon",pos,isself);
        back_obj.GetComponent<BossDrangonItem>().Init(isself);
        role_model.PutList("dragon",isself,back_obj);
        role_model.PutList("all",isself,back_obj);
        return back_obj;
    }
    // 创建奥特曼
    public GameObject CreateUltramam(bool isself,Vector3 pos){
        GameObject back_obj = role_view.CreateRoleObj("ultraman",pos,isself);
        back_obj.GetComponent<UltramanItem>().Init(isself);
        role_model.PutList("ultraman",isself,back_obj);
        role_model.PutList("all",isself,back_obj);
        return back_obj;
    }
    // 创建木马
    public GameObject CreateWoodenHorse(bool isself,Vector3 pos){
        GameObject back_obj = role_view.CreateRoleObj("role_woodenHorse",pos,isself);
        back_obj.GetComponent<WoodenHorseItem>().Init(isself);
        role_model.PutList("role_woodenHorse",isself,back_obj);
        role_model.PutList("all",isself,back_obj);
        return back_obj;
    }
    // 创建变形金刚
    public GameObject CreateRobot(bool isself,Vector3 pos){
        GameObject back_obj = role_view.CreateRoleObj("robot",pos,isself);
        back_obj.GetComponent<RobotItem>().Init(isself);
        role_model.PutList("robot",isself,back_obj);
        role_model.PutList("all",isself,back_obj);
        return back_obj;
    }
    // 创建邪恶奥特曼众
    public GameObject CreateEvil(bool isself,Vector3 pos){
        GameObject back_obj = role_view.CreateRoleObj("role_evil",pos,isself);
        back_obj.GetComponent<EvilItem>().Init(isself);
        role_model.PutList("role_evil",isself,back_obj);
        role_model.PutList("all",isself,back_obj);
        return back_obj;
    }
    // 创建圣斗士女神
    public GameObject CreateGiantGod(bool isself,Vector3 pos){
        GameObject back_obj = role_view.CreateRoleObj("role_giantGod",pos,isself);
        back_obj.GetComponent<GiantGodItem>().Init(isself);
        role_model.PutList("role_giantGod",isself,back_obj);
        role_model.PutList("all",isself,back_obj);
        return back_obj;
    }
    //回收指定obj
    public void Recover(string obj_name,GameObject obj,bool isself){
        // The object must be listed under obj_name and "all". When the own "all" list becomes
        // empty, enemies switch to attacking the fort.
        if(isself){
            role_model.Self_role_list[obj_name].Remove(obj);
            role_model.Self_role_list["all"].Remove(obj);
            if(role_model.Self_role_list["all"].Count<=0){
                EnemyController.Instance.ChanegAttackType("Attack_fort");
            }
            
        }else{
            role_model.Other_role_list[obj_name].Remove(obj);
            role_model.Other_role_list["all"].Remove(obj);
            // Emptying the enemy side only matters in the pass game type. On a level that is a
            // multiple of 20, such as 40, own units turn on the fort; on any other level, such as
            // 41, the game is won.
            if(role_model.Other_role_list["all"].Count <=0&&GameModel.Instance.Game_type == Constants.game_type_pass){
                if(LevelModel.Instance.Level % 20 ==0){ // 开始攻打最后一个boss塔
                    ChanegAttackType("Attack_fort");
                }else{ // 游戏胜利
                    GameController.Instance.GameWin();
                }
            }
        }
        // The pool key is obj.name, which CreateRoleObj set to the prefab name.
        NodePool.instance.putObj(obj.name,obj);
    }
    // 回收全部
    public void RecoverAll(){
        // Both dictionaries are emptied first, so no list entry keeps pointing at a pooled object.
        // Each box is then emptied from its last child so indices stay valid if returning a child
        // detaches it.
        role_model.Other_role_list.Clear();
        role_model.Self_role_list.Clear();
        for(int i =role_view.BowmanBox.transform.childCount-1;i>-1;i--){
            GameObject recover_obj = role_view.BowmanBox.transform.GetChild(i).gameObject;
            NodePool.instance.putObj(recover_obj.name,recover_obj);
        }
        for(int i =role_view.CapsuleBox.transform.childCount-1;i>-1;i--){
            GameObject recover_obj = role_view.CapsuleBox.transform.GetChild(i).gameObject;
            NodePool.instance.putObj(recover_obj.name,recover_obj);
        }
        for(int i =role_view.InfantryBox.transform.childCount-1;i>-1;i--){
            GameObject recover_obj = role_view.InfantryBox.transform.GetChild(i).gameObject;
            NodePool.instance.putObj(recover_obj.name,recover_obj);
        }
        for(int i =role_view.BigManBox.transform.childCount-1;i>-1;i--){
            GameObject recover_obj = role_view.BigManBox.transform.GetChild(i).gameObject;
            NodePool.instance.putObj(recover_obj.name,recover_obj);
        }
        for(int i =role_view.BossDragonBox.transform.childCount-1;i>-1;i--){
            GameObject recover_obj = role_view.BossDragonBox.transform.GetChild(i).gameObject;
            NodePool.instance.putObj(recover_obj.name,recover_obj);
        }
        for(int i =role_view.UltramanBox.transform.childCount-1;i>-1;i--){
            GameObject recover_obj = role_view.UltramanBox.transform.GetChild(i).gameObject;
            NodePool.instance.putObj(recover_obj.name,recover_obj);
        }
        for(int i =role_view.WoodenHorseBox.transform.childCount-1;i>-1;i--){
            GameObject recover_obj = role_view.WoodenHorseBox.transform.GetChild(i).gameObject;
            NodePool.instance.putObj(recover_obj.name,recover_obj);
        }
        for(int i =role_view.RobotBox.transform.childCount-1;i>-1;i--){
            GameObject recover_obj = role_view.RobotBox.transform.GetChild(i).gameObject;
            NodePool.instance.putObj(recover_obj.name,recover_obj);
        }
        for(int i =role_view.EvilBox.transform.childCount-1;i>-1;i--){
            GameObject recover_obj = role_view.EvilBox.transform.GetChild(i).gameObject;
            NodePool.instance.putObj(recover_obj.name,recover_obj);
        }
        for(int i =role_view.GiantGodBox.transform.childCount-1;i>-1;i--){
            GameObject recover_obj = role_view.GiantGodBox.transform.GetChild(i).gameObject;
            NodePool.instance.putObj(recover_obj.name,recover_obj);
        }
        BulletController.Instance.RecoverAll();
    }

    // 获取攻击目标
    public GameObject GetAtkTarget(Vector3 self_pos,bool isSelf,string role_name){
        // Searches the opposing side: the enemy lists for an own unit (isSelf true), otherwise the
        // own lists. Keys from Role_check_list are tried in order and the first key with a match
        // wins, so a bowman prefers the nearest enemy bowman over a closer unit of another kind.
        // Within a key, only units whose move_type is in the role's allowed list count, and a unit
        // 10000000 or farther is never chosen. Returns null if nothing qualifies.
        GameObject back_obj = null;
        string[] check_list= role_model.Role_check_list[role_name];
        string[] move_type =  role_model.Role_atk_move_type[role_name];
        Dictionary<string,GameList<GameObject>> get_list;
        if(isSelf){
            get_list = role_model.Other_role_list;
        }else{
            get_list = role_model.Self_role_list;
        }
        for(int i=0;i<check_list.Length;i++){
            string key = check_list[i];
            if(get_list.ContainsKey(key)){
                GameList<GameObject> role_list= get_list[key];
                float min_dis = 10000000f; // 保存最短距离
                GameObject min_dis_obj = null; // 保存最短距离的物体
                for(int j=0;j<role_list.Count;j++){
                    GameObject obj = role_list[j];
                    float check_dis = Util.CountDis(self_pos,obj.transform.position); // 距离
                    string check_move_type = obj.GetComponent<BaseSoldiers>().move_type; // 移动状态
                    if(min_dis>check_dis && System.Array.IndexOf(move_type,check_move_type)!=-1){
                        min_dis = check_dis;
                        min_dis_obj = obj;
                    }
                } 
                if(min_dis_obj!=null){
                    return min_dis_obj;
                }
            }
        }
        return back_obj;
    }
    // 弓箭手随机选择攻击目标
    public GameObject GetBowmanTarget(Vector3 self_pos,bool isSelf,string role_name){
        // Unlike GetAtkTarget, distance and move type play no part: one index is drawn per checked
        // key and the element at it is returned. An empty list leaves chosen_obj null, so the
        // search moves to the next key; null means every checked list was missing or empty.
        GameObject back_obj = null;
        string[] check_list= role_model.Role_check_list[role_name];
        _ = role_model.Role_atk_move_type[role_name];
        Dictionary<string,GameList<GameObject>> get_list;
        if(isSelf){
            get_list = role_model.Other_role_list;
        }else{
            get_list = role_model.Self_role_list;
        }
        for(int i=0;i<check_list.Length;i++){
            string key = check_list[i];
            if(get_list.ContainsKey(key)){
                GameList<GameObject> role_list= get_list[key];
                GameObject chosen_obj = null; // 保存选中的物体
                int rand_int =Util.CountRoundRandom(0,role_list.Count); // 随机值
                for(int j=0;j<role_list.Count;j++){
                    GameObject obj = role_list[rand_int];
                    chosen_obj = obj;
                }
                if(chosen_obj!=null){
                    return chosen_obj;
                }
            }
        }
        return back_obj;
    }
}
