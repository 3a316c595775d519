/*
 * Scene-side half of unit creation: it holds the prefabs and the parent object (box) for each kind
 * and turns a kind name into a pooled instance under the right box. RoleController calls
 * CreateRoleObj for every spawn and walks the boxes when recycling. GetsoldiesLv decides the
 * strength tier, which selects the array entry for the four kinds that have prefab arrays.
 */
using UnityEngine;

public class RoleView : MonoBehaviour
{
    /// <summary>
    /// These arrays are indexed by tier minus one, capped at index 4, so tiers of 5 or more need
    /// five entries.
    /// </summary>
    public GameObject[] BowmanItem; //弓箭手预制物
    public GameObject BowmanBox; //弓箭手盒子
    public GameObject[] CapsuleItem;//方阵
    public GameObject CapsuleBox;//方阵盒子
    public GameObject[] InfantryItem;//步兵
    public GameObject InfantryBox;//步兵
    public GameObject[] BigManItem;//大汉兵
    public GameObject BigManBox;//大汉兵兵
    public GameObject BossDragonItem;//BOSS 龙
    public GameObject BossDragonBox;//BOSS 龙
    public GameObject UltramanItem;//奥特曼
    public GameObject UltramanBox;//奥特曼
    public GameObject WoodenHorseItem;//木马
    public GameObject WoodenHorseBox;//木马
    public GameObject RobotItem;//变形金刚
    public GameObject RobotBox;//变形金刚
    public GameObject EvilItem;//黑暗兄弟
    public GameObject EvilBox;//黑暗兄弟
    public GameObject GiantGodItem;//圣斗士女神
    public GameObject GiantGodBox;//圣斗士女神

    private RoleModel role_model;
    private RoleController role_control;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Must run before CreateRoleObj is used; it only caches the two singletons.
    /// </summary>
    public void Init(){
        role_model = RoleModel.Instance;
        role_control = RoleController.Instance;
    }
    
    /// <summary>
    /// 生成物体
    /// </summary>
    /// <param name="role_name">物体种类</param>
    /// <param name="pos">生成位置</param>
    /// <param name="isself">是否是己方生物</param>
    /// <returns>生成结果</returns>
    public GameObject CreateRoleObj(string role_name,Vector3 pos,bool isself = false){
        GameObject item = null; // 获取对应的预制件
        GameObject box = null; // 产生的父物体
        int lv = GetsoldiesLv(isself);
        
        int index = 0;
        
        switch(role_name){
            case "bowman":
                // Tier 1 maps to index 0, tier 3 to index 2, and tier 5 or above to index 4.
                index = lv-1>4?4:lv-1;
                item = BowmanItem[index];
                box = BowmanBox;
                break;
            case "capsule":
                index = lv-1>4?4:lv-1;
                item = CapsuleItem[index];
                box = CapsuleBox;
                break;
            case "infantry":
                index = lv-1>4?4:lv-1;
                item = InfantryItem[index];
                box = InfantryBox;
                break;
            case "bigMan":
                index = lv-1>4?4:lv-1;
                item = BigManItem[index];
                box = BigManBox;
                break;
            case "dragon":
                item = BossDragonItem;
                box = BossDragonBox;
                break;
            case "ultraman":
                item = UltramanItem;
                box = UltramanBox;
                break;
            case "role_woodenHorse":
                item = WoodenHorseItem;
                box = WoodenHorseBox;
                break;
            case "robot":
                item = RobotItem;
                box = RobotBox;
                break;
            case "role_evil":
                item = EvilItem;
                box = EvilBox;
                break;
            case "role_giantGod":
                item = GiantGodItem;
                box = GiantGodBox;
                break;
        }
        // An unknown role_name leaves item null, so this line throws, and
        // RoleController.CreateToatlObj turns that into a null result. Objects are pooled by
        // prefab name.
        GameObject create_obj = NodePool.instance.getObj(item.name,item); // 通过物体池创建物体
        // Recover and RecoverAll return objects to the pool under obj.name, so it must match the
        // prefab name.
        create_obj.name = item.name; // 改变物体池返回的名字为预制物的名字，用于进入集合
        create_obj.transform.SetParent(box.transform); // 重新给生成的对象设置父级
        // Position is set after parenting and in world space.
        create_obj.transform.position = pos;
        return create_obj;
    }
    /// <summary>
    /// Own units use the player's advance level, or GetAdvanceLv(130) for a support unit in the
    /// pass game type. Enemy units take a tier from the level number in pass mode and from the wave
    /// count in endless mode; any other game type gives 0.
    /// </summary>
    public int GetsoldiesLv(bool isself = false) { // 两个，一个是防守塔走的不同的逻辑，另一个是无尽模式生成生物用的逻辑
        int soldiser_lv=0;
        if(isself){ // 是自己生成的生物
            if(GameData.Instance.LocalData.Is_support&isself && GameModel.Instance.Game_type == Constants.game_type_pass){// 如果是助战生物
                soldiser_lv = GameData.Instance.GetAdvanceLv(130);
            }else{
                soldiser_lv = GameData.Instance.PlayerData.Soldies_advace_lv;
            }
        }else{
            if(GameModel.Instance.Game_type == Constants.game_type_pass){ // 是防守闯关，增加敌人的生成等级
                // Example: level 150 falls in 100-179 and gives tier 4, index 3 in CreateRoleObj.
                // Anything unmatched, including levels below 1, reaches the last branch and gives
                // 8.
                if(LevelModel.Instance.Level>=1 &&LevelModel.Instance.Level<=9){ // 1-9
                    soldiser_lv=1;
                }else if(LevelModel.Instance.Level>=10 &&LevelModel.Instance.Level<=29){ // 10-29
                    soldiser_lv=2;
                }else if(LevelModel.Instance.Level>=30 &&LevelModel.Instance.Level<=99){ // 30-99 
                    soldiser_lv=3;
                }else if(LevelModel.Instance.Level>=100 &&LevelModel.Instance.Level<=179){ // 100-179
                    soldiser_lv=4;
                }else if(LevelModel.Instance.Level>=180 &&LevelModel.Instance.Level<=299){ // 180-299
                    soldiser_lv=5;
                }else if(LevelModel.Instance.Level>=300 &&LevelModel.Instance.Level<=539){ // 300-539 
                    soldiser_lv=6;
                }else if(LevelModel.Instance.Level>=540 &&LevelModel.Instance.Level<=999){ // 540-999
                    soldiser_lv=7;
                }else{ // 1000 以后
                    soldiser_lv=8;
                }
            }else if(GameModel.Instance.Game_type==Constants.game_type_wujin){// 无尽模式
                // Endless tiers start at 2 and rise faster; wave 75 gives 7, which CreateRoleObj
                // caps to index 4. Waves below 1 also reach the last branch and give 9.
                if(EndlessModel.Instance.Wave_count>=1 &&EndlessModel.Instance.Wave_count<=9){ // 1-9
                    soldiser_lv=2;
                }else if(EndlessModel.Instance.Wave_count>=10 &&EndlessModel.Instance.Wave_count<=19){ // 10-19
                    soldiser_lv=3;
                }else if(EndlessModel.Instance.Wave_count>=20 &&EndlessModel.Instance.Wave_count<=29){ // 20-29
                    soldiser_lv=4;
                }else if(EndlessModel.Instance.Wave_count>=30 &&EndlessModel.Instance.Wave_count<=39){ // 30-39
                    soldiser_lv=5;
                }else if(EndlessModel.Instance.Wave_count>=40 &&EndlessModel.Instance.Wave_count<=69){ // 40-69
                    soldiser_lv=6;
                }else if(EndlessModel.Instance.Wave_count>=70 &&EndlessModel.Instance.Wave_count<=89){ // 70-89
                    soldiser_lv=7;
                }else if(EndlessModel.Instance.Wave_count>=90 &&EndlessModel.Instance.Wave_count<=99){ // 90-99
                    soldiser_lv=8;
                }else{ // 100 以后
                    soldiser_lv=9;
                }
            }
        }
        return soldiser_lv;
    }
}
