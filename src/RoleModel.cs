/*
 * Holds the shared unit state and the per-kind tables that RoleController and RoleView read. Units
 * are kept in two dictionaries, own and enemy, each mapping a kind name or "all" to a list.
 * PutList is the only method here that adds to them, creating a list on first use. OnSetUp fills
 * the targeting, move-type and spacing tables and must run only once, since a second call would
 * throw on the duplicate keys passed to Dictionary.Add.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleModel
{
    private static readonly RoleModel instance = new RoleModel();
    public static RoleModel Instance => instance; // 设置为单例模式

    private Dictionary<string, GameList<GameObject>> self_role_list = new Dictionary<string, GameList<GameObject>>(); // 存放己方生物集合
    public Dictionary<string, GameList<GameObject>> Self_role_list { get => self_role_list; set => self_role_list = value; }
    private Dictionary<string, GameList<GameObject>> other_role_list = new Dictionary<string, GameList<GameObject>>(); // 存放敌方生物集合
    public Dictionary<string, GameList<GameObject>> Other_role_list { get => other_role_list; set => other_role_list = value; }

    /// <summary>
    /// Maps a unit kind to the list keys it searches, in priority order.
    /// </summary>
    private Dictionary<string,string[]> role_check_list = new Dictionary<string, string[]>(); // 存放可选择名字
    public Dictionary<string, string[]> Role_check_list { get => role_check_list; set => role_check_list = value; }

    /// <summary>
    /// Maps a unit kind to the move_type values a target may have in GetAtkTarget.
    /// </summary>
    private Dictionary<string ,string[]> role_atk_move_type = new Dictionary<string, string[]>(); // 存放可用的移动状态
    public Dictionary<string, string[]> Role_atk_move_type { get => role_atk_move_type; set => role_atk_move_type = value; }

    /// <summary>
    /// Spacing in world units between consecutive units laid along a drawn path.
    /// </summary>
    private Dictionary<string ,float> role_del_dis = new Dictionary<string, float>(); // 存放生物排列间隔
    public Dictionary<string, float> Role_del_dis { get => role_del_dis; set => role_del_dis = value; }
    /// <summary>
    /// Set by RoleController.ChanegAttackType; the values used in this code are "Attack_role" and
    /// "Attack_fort".
    /// </summary>
    private string attack_type;
    public string Attack_type { get => attack_type; set => attack_type = value; }

    private RoleView role_view; // 声明role_view
    private RoleModel(){
    }
    public void OnSetUp(RoleView role_view)
    {
        this.role_view = role_view; // 获取role_view
        // Fresh unit dictionaries replace any from an earlier setup, while the tables below are
        // added to, not replaced.
        self_role_list = new Dictionary<string, GameList<GameObject>>();
        other_role_list = new Dictionary<string, GameList<GameObject>>();


        
        role_check_list.Add("bowman",new string[] {"bowman","all"});// 弓箭手
        role_check_list.Add("capsule",new string[] {"all"}); // 方阵
        role_check_list.Add("infantry",new string[] {"all"}); // 步兵
        role_check_list.Add("dragon",new string[] {"all"}); // boss 龙
        role_check_list.Add("bigMan",new string[] {"all"}); // 大汉
        role_check_list.Add("ultraman",new string[] {"all"}); // 奥特曼
        role_check_list.Add("role_woodenHorse",new string[] {"all"}); // 木马
        role_check_list.Add("robot",new string[] {"all"}); // 变形金刚
        role_check_list.Add("role_evil",new string[] {"all"}); // 奥特曼黑暗兄弟
        role_check_list.Add("role_giantGod",new string[] {"all"}); // 圣斗士女神


        role_atk_move_type.Add("bowman",new string[]{"ground","air"});// 弓箭手
        role_atk_move_type.Add("capsule",new string[]{"ground","air"});// 方阵
        role_atk_move_type.Add("infantry",new string[]{"ground","air"});// 步兵
        role_atk_move_type.Add("bigMan",new string[]{"ground","air"});// 大汉
        role_atk_move_type.Add("dragon",new string[]{"ground","air"});// boss 龙
        role_atk_move_type.Add("ultraman",new string[]{"ground","air"});// 奥特曼
        role_atk_move_type.Add("role_woodenHorse",new string[]{"ground","air"});// 木马
        role_atk_move_type.Add("robot",new string[]{"ground","air"});// 变形金刚
        role_atk_move_type.Add("role_evil",new string[]{"ground","air"});// 奥特曼黑暗兄弟
        role_atk_move_type.Add("role_giantGod",new string[]{"ground","air"});// 圣斗士女神

        role_del_dis.Add("bowman",2f);// 弓箭手
        role_del_dis.Add("capsule",2f);// 方阵
        role_del_dis.Add("infantry",2f);// 步兵
        role_del_dis.Add("bigMan",2.5f);// 大汉
        role_del_dis.Add("dragon",2.5f);// boss 龙
        role_del_dis.Add("ultraman",2f);// 奥特曼
        role_del_dis.Add("role_woodenHorse",2f);// 木马
        role_del_dis.Add("robot",2.5f);// 变形金刚
        role_del_dis.Add("role_evil",2f);// 奥特曼黑暗兄弟
        role_del_dis.Add("role_giantGod",2.5f);// 圣斗士女神
    }

    /// <summary>
    /// 添加一个生物
    /// </summary>
    /// <param name="key">key</param>
    /// <param name="isSelf">是否是自己的</param>
    /// <param name="obj">对象</param>
    public void PutList(string key,bool isSelf,GameObject obj){
        // Keys are created lazily, so after RoleController.RecoverAll clears everything a list
        // reappears only when a unit is added; code that indexes a key directly depends on at
        // least one such add.
        if(isSelf){
            if(!self_role_list.ContainsKey(key)){
                self_role_list.Add(key,new GameList<GameObject>());
            }
            self_role_list[key].Add(obj);
        }else{
            if(!other_role_list.ContainsKey(key)){
                other_role_list.Add(key,new GameList<GameObject>());
            }
            other_role_list[key].Add(obj);
        }
    }
    
}
