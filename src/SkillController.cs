/*
 * Runs two charged skills, a vortex and a meteorite, both as player-drawn effects and as automatic
 * releases when a charge bar fills. OnSetUp must run first: it binds the scene's SkillView,
 * initialises SkillModel and caches FortModel. ReplyVortex and ReplyMeteorite add charge on each
 * call and update the bar. When the charge passes 1 they spawn several automatic effects through
 * ShowVortex or ShowMeteorite, whose type 1 path empties the bar again. DrawCreateSkill places a
 * type 0 effect where the drawn shape's centre hits the ground plane, and RecoverAll returns all
 * effects to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class SkillController
{
    private static readonly SkillController instance = new SkillController();
    public static SkillController Instance => instance; // 设置为单例模式
    private SkillView skill_view; //粒子视图层
    private SkillModel skill_model; //粒子model层
    private FortModel fort_model; //炮塔model层

    private SkillController()
    {
        
    }

    // 设置
    public void OnSetUp()
    {
        skill_view = GameObject.Find("game/SkillView").GetComponent<SkillView>();
        skill_view.Init();
        skill_model = SkillModel.Instance;
        skill_model.InitData();
        fort_model = FortModel.Instance;
    }
    
    /// <summary>
    /// Order: bar refresh, model reset, effect recycling, then both bars shown.
    /// </summary>
    public void BeginGame(){ // 开始游戏时调用
        // 更新ui界面中的进度条
        skill_view.UpdateUi();

        // 初始化技能数据
        skill_model.BeginData();
        // 回收出现的粒子效果
        RecoverAll();

        // 都展示进度条
        ChangeeMeteoriteFlag(true);
        ChangeeVortexFlag(true);
    }

    /// <summary>
    /// 漩涡隐藏或展示
    /// </summary>
    /// <param name="is_active">展示的ui</param>
    public void ChangeeVortexFlag(bool is_active){
        skill_view.vortex_prog.gameObject.SetActive(is_active);
        skill_view.vortex_prog_lab.gameObject.SetActive(is_active);
    }
    /// <summary>
    /// 陨石隐藏或展示
    /// </summary>
    /// <param name="is_active">展示的ui</param>
    public void ChangeeMeteoriteFlag(bool is_active){
        skill_view.meteorite_prog.gameObject.SetActive(is_active);
        skill_view.meteorite_prog_lab.gameObject.SetActive(is_active);
    }

    /// <summary>
    /// 回复漩涡技能
    /// </summary>
    public void ReplyVortex(){
        // 如果进度条走满或者防守塔已经死亡那么不回复，也不用处理了
        if(skill_model.Vortex_is_use||fort_model.Left_is_des){
            return;
        }
        // 回复电量
        skill_model.Vortex_now += skill_model.Vortex_reply;

        // 1是满的
        if(skill_model.Vortex_now>1){
            skill_model.Vortex_now=1; // 回复成1，并调整为UI界面的状态
            skill_model.Vortex_is_use = true; // 设置为技能可使用
            // 生成粒子
            int count = GameData.Instance.PlayerData.Soldies_advace_lv-1+3; // 求出生成的个数
            float gap = skill_model.Vortex_del_dis/(count+2); // 求出间隔
            for(int i=0;i<count;i++){ // 依次创建指定个数的粒子
                Vector3 f_position  = skill_model.Vortex_end_pos + new Vector3(gap*(i+1),0,0);
                // Screen.width/3 is integer division. Each type 1 call resets the charge to 0, so
                // the lines after the loop write 0 and "0%".
                ShowVortex(1,skill_model.Vortex_create_pos,Screen.width/3,f_position);
            }
        }
        skill_view.vortex_prog.size = skill_model.Vortex_now;
        skill_view.vortex_prog_lab.text = Mathf.FloorToInt(skill_model.Vortex_now*100)+"%";
    }

    
    /// <summary>
    /// 回复陨石技能
    /// </summary>
    public void ReplyMeteorite(){
        // 如果进度条走满或者防守塔已经死亡那么不回复，也不用处理了
        if(skill_model.Meteorite_is_use||fort_model.Right_is_des){
            // Same flow as the vortex, but it depends on the right fort.
            return;
        }
        // 回复电量
        skill_model.Meteorite_now += skill_model.Meteorite_reply;

        // 1是满的
        if(skill_model.Meteorite_now>1){
            skill_model.Meteorite_now=1; // 回复成1，并调整为UI界面的状态
            skill_model.Meteorite_is_use = true; // 设置为技能可使用
            // 生成粒子
            int count = GameData.Instance.PlayerData.Soldies_advace_lv-1+2; // 求出生成的个数
            for(int i=0;i<count;i++){ // 依次创建指定个数的粒子
                GetMeteoritePosAndCreate();
            }
        }
        skill_view.meteorite_prog.size = skill_model.Meteorite_now;
        skill_view.meteorite_prog_lab.text = Mathf.FloorToInt(skill_model.Meteorite_now*100)+"%";
    }


    /// <summary>
    /// 根据绘制的技能，要放出对应的特效
    /// </summary>
    /// <param name="skill_name">技能名字</param>
    /// <param name="points">要放技能的区域</param>
    public void DrawCreateSkill(string skill_name,List<Vector2> points){
        // Builds the screen-space bounding box of the drawn points; only its width sets the effect
        // size.
        float max_x = float.MinValue;
        float min_x = float.MaxValue;
        float max_y = float.MinValue;
        float min_y = float.MaxValue;
        GameObject game_canver = GameObject.Find("Canvas");
        for(int i=0;i<points.Count;i++){
            Vector2 v2 = points[i];
            float value_x = v2.x;
                float value_y = v2.y;
                if(value_x>max_x){
                    max_x = value_x;
                }
                if(value_x<min_x){
                    min_x = value_x;
                }
                if(value_y>max_y){
                    max_y = value_y;
                }
                if(value_y<min_y){
                    min_y = value_y;
                }
        }
        float center_x =(max_x+min_x)/2;
        float center_y =(max_y+min_y)/2;

        float distance = max_x-min_x;
        // Example: points spanning x 100 to 300 give width 200, scaled to 400 for a vortex or 700
        // for a meteorite.
        distance *=skill_name =="skill_vortex"?2:3.5f;
        // 转换设备坐标
        Ray calrayR = GameObject.Find("Game Camera").GetComponent<Camera>().ScreenPointToRay(new Vector2(center_x,center_y));
        // Casts from the camera through the box centre, up to 100 units, against the ground layer
        // held by TouchModel. If nothing is hit, no skill is shown.
        if(Physics.Raycast(calrayR,out RaycastHit hit,100,TouchModel.Instance.Plane_layer)){
            Vector3 shell_pos = hit.point;
            switch(skill_name){
                case "skill_vortex":
                    ShowVortex(0,shell_pos,distance,skill_model.Vortex_end_pos);
                    break;
                case "skill_meteorite":
                    ShowMeteorite(0,shell_pos,distance);
                    break;
            }
        }
    }
    // 展示旋涡
    private void ShowVortex(int type,Vector3 pos,float width,Vector3 end_pos){
        GameObject effect = skill_view.CreateVortex(); // 创建漩涡特效
        effect.transform.localPosition = pos;
        // Scale is the width relative to screen width, plus one; a width of 400 on a 1000-pixel
        // screen gives 1.4.
        float scale = width /Screen.width +1;
        effect.GetComponent<VortexItem>().Init(type,scale,end_pos);
        // Type 1 is the automatic release and empties the vortex bar; type 0 is a drawn cast and
        // adds to EndlessModel's skill use count.
        if(type == 1){ // 展示之后关闭进度条的ui
            skill_model.Vortex_is_use = false;
            skill_model.Vortex_now = 0;
            skill_view.vortex_prog.size = skill_model.Vortex_now;
            skill_view.vortex_prog_lab.text = "0%";
        }else{ // 记录技能使用次数
            EndlessModel.Instance.Use_skill_count++;
        }
    }
    // 展示流星
    private void ShowMeteorite(int type,Vector3 pos,float width){
        GameObject effect = skill_view.CreateMeteorite(); // 创建陨石特效
        effect.transform.localPosition = pos;
        float scale = width /Screen.width +1;
        effect.GetComponent<MeteoriteItem>().Init(type,scale);
        // Same split as ShowVortex, applied to the meteorite bar.
        if(type == 1){ // 展示之后关闭进度条的ui
            skill_model.Meteorite_is_use = false;
            skill_model.Meteorite_now = 0;
            skill_view.meteorite_prog.size = skill_model.Meteorite_now;
            skill_view.meteorite_prog_lab.text = "0%";
        }else{ // 记录技能使用次数
            EndlessModel.Instance.Use_skill_count++;
        }
    }
    // 获取陨石要轰炸的点，并通过陨石的控制脚本创建陨石
    private void GetMeteoritePosAndCreate(){
        GameList<GameObject> get_role_list = RoleModel.Instance.Other_role_list["all"];
        // With no enemies the ready flag is cleared but the charge stays at 1, so the next
        // ReplyMeteorite call passes 1 again and retries.
        if(get_role_list.Count<=0){
            Debug.Log($"敌人数量{get_role_list.Count}");
            skill_model.Meteorite_is_use = false;
            return;
        }else{
            int rand_index = UnityEngine.Random.Range(0,get_role_list.Count);
            GameObject get_obj = get_role_list[rand_index];
            // Height is flattened to 0. The integer expression Screen.width/4*3 sets the width,
            // for example 810 on a 1080-pixel screen, giving scale 1.75.
            Vector3 get_vt = new Vector3(get_obj.transform.position.x,0,get_obj.transform.position.z);
            ShowMeteorite(1,get_vt,Screen.width/4*3);
        }
    }
    
    // 回收效果，等待效果播放完结后重新使用
    public void RecoverAll(){
        // 漩涡效果
        for(int i=skill_view.vortexBox.transform.childCount-1;i>-1;i--){
            // Effects go back under fixed pool keys rather than their object names; iterating from
            // the last child keeps indices valid if returning one detaches it.
            Transform need_remove_obj = skill_view.vortexBox.transform.GetChild(i);
            NodePool.instance.putObj("pool_vortex",need_remove_obj.gameObject);
        }
        // 陨石效果
        for(int i=skill_view.meteoriteBox.transform.childCount-1;i>-1;i--){
            Transform need_remove_obj = skill_view.meteoriteBox.transform.GetChild(i);
            NodePool.instance.putObj("pool_meteorite",need_remove_obj.gameObject);
        }
    }

}
