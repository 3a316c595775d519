/*
 * Common soldier behaviour built on a NavMeshAgent and an integer status. Subclasses such as
 * BigManItem call initData from their own init, then drive the find, move, attack and wait steps
 * from their own Update by switching on status. initData sets side, layer, facing, materials, fort
 * target and strength tier, then GetAtkType reads the side's current attack kind and calls
 * FindAtkTarget. Move and Atk hand status back and forth by comparing distance with atk_dis, and
 * Wait returns to find after a second. BaseBeAtk subtracts damage and returns a dead soldier to
 * RoleController; the boss methods add timed particle and Stick hitbox effects through DOTween
 * timers.
 */
using UnityEngine;
using UnityEngine.AI;
using DG.Tweening;


//通用战士
public class BaseSoldiers : MonoBehaviour
{
    public ParticleSystem particle = null;
    //动画
    public Animator anim = null;

    public NavMeshAgent m_agent = null;

    public Material[] model_material_arr;//士兵纹理材质 0为己方 1为敌方
    public GameObject[] model_arr;//士兵的模型

    public string obj_name;//战士名称

    public float speed;//移动速度

    public string move_type;//移动方式

    /// <summary>
    /// initData resets it to create, and the subclass Update dispatches on it each frame.
    /// </summary>
    protected int status = Constants.role_status_create;//人物状态 运动 移动 等待 寻找攻击目标
    protected GameModel game_model = GameModel.Instance;
    protected bool is_move;//是否运动

    protected float atk = 1;//士兵攻击力
    public double atk_speed = 1.5;//攻击速度
    protected float now_hp = 10000;//当前血量
    protected GameObject target;//当前攻击目标
    protected string anim_name = "";
    protected GameObject fortTarget;
    /// <summary>
    /// Seconds accumulated toward the next hit; Atk and BossSpecialAtk fire a hit once it exceeds
    /// atk_speed and then reset it to 0.
    /// </summary>
    public double pass_time = 0;
    /// <summary>
    /// initData clears it; BigManItem sets it right after initData, and OnCollisionEnter also sets
    /// it on contact with a layer 8 object. The subclass Update does nothing while it is false.
    /// </summary>
    protected bool is_active = false;//判断是否激活（解决碰撞问题）
    protected bool is_Self;
    private Rigidbody rigid_body;
    private Collider _collider;
    /// <summary>
    /// Seconds spent in the wait status; reset by initData and after each completed one-second
    /// wait.
    /// </summary>
    protected float wait_time;

    protected string Attack_type = "";//士兵寻找的目标类型

    protected int Soldies_advace_lv;//士兵的进阶等级

    /// <summary>
    /// GetAtkType picks it from atk_fort_dis or atk_enemy_dis to match Attack_type; Move and Atk
    /// compare the target distance against it.
    /// </summary>
    protected float atk_dis;//士兵的最远攻击距离

    protected float atk_enemy_dis;//士兵的对角色攻击距离

    protected float atk_fort_dis;//士兵的对棋盘攻击距离

    private int level;//士兵所处关卡，有些大战士到一定关卡才出现

    protected bool is_show_screen;//是否小屏幕显示

    /// <summary>
    /// Set in initData to TouchModel's Bottom_z minus 2.
    /// </summary>
    protected float bottom_z;//士兵截至线

    public bool IsSelf { get => is_Self;  }

    /// <summary>
    /// Extra reach added when the target soldier is named dragon, e.g. an atk_dis of 2.5 becomes
    /// 7.5.
    /// </summary>
    private float dragDistance = 5;
    /// <summary>
    /// Guards AddForce so a second knock-back is ignored while the first tween sequence is still
    /// running.
    /// </summary>
    private bool is_add_force;
    /// <summary>
    /// Reads obj_name, atk_fort_dis and atk_enemy_dis, so the subclass must set them first. It ends
    /// by choosing an attack kind and a first target.
    /// </summary>
    public void initData(bool is_self)
    {
        is_Self = is_self;
        is_active = false;
        Attack_type = string.Empty;
        target = null;
        is_add_force = false;


        //己方士兵增加对棋盘攻击距离
        atk_fort_dis = is_Self ? atk_fort_dis+10 : atk_fort_dis;


        //不是普通攻击的关闭攻击画面
        if(obj_name == "dragon" || obj_name == "role_evil" || obj_name == "role_giantGod" || obj_name == "ultraman" || obj_name == "role_woodenHorse")
        {
            particle.Stop();
            particle.gameObject.SetActive(false);
        }

        // Computed here so the subclass can index its attack and hp tables with it after initData
        // returns.
        Soldies_advace_lv = GetsoldiesLv(is_Self);

        rigid_body = gameObject.GetComponent<Rigidbody>();
        _collider = gameObject.GetComponent<Collider>();

        status = Constants.role_status_create;
        level = LevelModel.Instance.Level;
        // BaseBeAtk disables the agent on death; enabling it here keeps the SetDestination calls
        // that follow valid.
        m_agent.enabled = true;//（确保能够调用到）
        // Own soldiers face +z on the Soldiers layer; enemies are turned 180 degrees about y on
        // the enemy layer.
        if (is_Self)
        {
            gameObject.layer = LayerMask.NameToLayer("Soldiers");
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            gameObject.layer = LayerMask.NameToLayer("enemy");
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }

        wait_time = 0;
        PlayAnim("Wait");
        m_agent.stoppingDistance = 1;

        //对于进攻方玩家初始化士兵
        if (is_self)
        {
            fortTarget = FortModel.Instance.GameEnemyFort;
            SetMaterial(0);
        }
        else
        {
            fortTarget = FortModel.Instance.GameSelfFort;
            SetMaterial(1);
        }

        GetAtkType();

        // A soldier spawned beyond the cutoff line in z starts as a trigger and passes through
        // other colliders. CheckIsBottom makes it solid once it crosses the line.
        bottom_z = TouchModel.Instance.Bottom_z - 2;
        if(transform.position.z > bottom_z)
        {
            is_show_screen = false;
            _collider.isTrigger = true;
        }
        else
        {
            is_show_screen = true;
            _collider.isTrigger = false;
        }
    }

    /// <summary>
    /// Called every frame by the subclass Update. The switch is one-way: once the soldier is below
    /// bottom_z it stays solid until the next initData.
    /// </summary>
    protected void CheckIsBottom()
    {
        if(!is_show_screen)
        {
            if(transform.position.z < bottom_z)
            {
                is_show_screen = true;
                _collider.isTrigger = false;
            }
        }
    }

    //设置模型纹理
    private void SetMaterial(int index)
    {
        // Every entry of model_arr needs a Renderer, and index must lie inside model_material_arr.
        for(int i = 0;i < model_arr.Length; i++)
        {
            model_arr[i].GetComponent<Renderer>().material = model_material_arr[index];
        }
    }

    /// <summary>
    /// Own soldiers attacking forts go to the fixed enemy fort, while enemies ask EnemyController
    /// for a fort based on their position. Role attacks ask RoleController for a target; with none
    /// found, the soldier waits about a second and retries. For any other Attack_type, is_move is
    /// cleared and status is left unchanged.
    /// </summary>
    protected void FindAtkTarget()
    {
        is_move = false;
        if(Attack_type == "Attack_fort")
        {
            if(is_Self)
            {
                target = fortTarget;
            }
            else
            {
                target = EnemyController.Instance.getAttackFortTarget(this.transform.position);
            }
            status = Constants.role_status_move;
            is_move = true;
        }
        else if(Attack_type == "Attack_role")
        {
            target = RoleController.Instance.GetAtkTarget(transform.position,is_Self,obj_name);
            if(target != null)
            {
                status = Constants.role_status_move;
                is_move = true;
            }
            else
            {
                status = Constants.role_status_wait;
                PlayAnim("Wait");
            }
        }
    }

    /// <summary>
    /// 移动
    /// </summary>
    protected void Move()
    {
        // A missing or deactivated target sends the soldier back to the find status for the next
        // frame.
        if (!target || !target.activeSelf)
        {
            status = Constants.role_status_find;
            return;
        }
        // On a path failure the status becomes wait, but the distance check below still runs and
        // can switch it to attack.
        if (!m_agent.SetDestination(target.transform.position))
        {
            status = Constants.role_status_wait;
            Debug.Log("设置路径出错");
        }
        float distance = Vector3.Distance(transform.position, target.transform.position);
        double dis = atk_dis;
        if(target.GetComponent<BaseSoldiers>() != null && target.GetComponent<BaseSoldiers>().obj_name == "dragon")
        {
            dis += dragDistance;
        }
        // Arrival needs the soldier one unit inside its reach, while Atk only resumes moving
        // beyond atk_dis+3. With atk_dis 2.5 it stops under 1.5 and chases again past 5.5, so the
        // gap keeps it from flipping between states every frame.
        if (distance < dis-1)
        {
            is_move = false;
            // 10 exceeds the default atk_speed of 1.5, so the first hit lands on the next Atk
            // call.
            pass_time = 10;
            status = Constants.role_status_atk;//到目标，等待攻击
        }
    }

    /// <summary>
    /// 攻击
    /// </summary>
    protected void Atk()
    {
        // Fires one hit each time pass_time passes atk_speed. Clearing anim_name forces PlayAnim
        // to restart the Attack clip even if it is already the current one.
        pass_time += Time.deltaTime;
        if (pass_time > atk_speed)
        {
            anim_name = null;
            pass_time = 0;
            PlayAnim("Attack");
            switch(Attack_type)
            {
                case "Attack_fort":
                    // The fort is read again at every hit, so an enemy may switch to another fort
                    // returned by EnemyController.
                    if (is_Self)
                    {
                        target = fortTarget;
                    }
                    else
                    {
                        target = EnemyController.Instance.getAttackFortTarget(this.transform.position);
                    }
                    
                    transform.LookAt(target.transform);
                    target.GetComponent<FortItem>().BeAttack(atk);
                    break;
                case "Attack_role":
                    // A dead or inactive role target ends the attack here, before the distance
                    // check below.
                    if(!target || !target.activeSelf)
                    {
                        status = Constants.role_status_find;
                        return;
                    }
                    transform.LookAt(target.transform);
                    target.GetComponent<BaseSoldiers>().BaseBeAtk(atk, 0);
                    break;
            }
        }
        // Runs every frame, not only on hits: if the target moves past atk_dis+3 (plus the dragon
        // bonus), the soldier goes back to moving.
        float distance = Vector3.Distance(transform.position, target.transform.position);
        double dis = atk_dis;
        if (target.GetComponent<BaseSoldiers>() != null && target.GetComponent<BaseSoldiers>().obj_name == "dragon")
        {
            dis += dragDistance;
        }
        if(distance > dis+3)
        {
            status = Constants.role_status_move;
            is_move = true;
        }
    }

    /// <summary>
    /// 等待
    /// </summary>
    protected void Wait()
    {
        // While no target exists, this makes FindAtkTarget retry about once a second.
        wait_time += Time.deltaTime;
        if(wait_time > 1.0f)
        {
            wait_time = 0;
            status = Constants.role_status_find;
        }
    }

    /// <summary>
    /// 受到攻击
    /// </summary>
    /// <param name="atk"></param>
    /// <param name="type">1为技能杀死</param>
    public void BaseBeAtk(float atk,int type)
    {
        // Damage is subtracted before the -1 check, so -1 always kills. A soldier that is already
        // inactive is never counted as a kill.
        now_hp = now_hp - atk;
        EffectControl.Instance.CreateShoujiEffect(gameObject.transform.position,obj_name);
        // -1 acts as a kill signal: hp 500 first becomes 501 and is then forced to 0.
        if (atk == -1)
        {
            now_hp = 0;
        }
        if (now_hp <= 0 && gameObject.activeSelf)
        {
            if(obj_name == "dragon")
                AudioControl.Instance.PlayOrStopSoundByName("death2", true);
            else
                AudioControl.Instance.PlayOrStopSoundByName("death1", true);
            // The agent is turned off before the object goes to RoleController.Recover; initData
            // turns it back on.
            m_agent.enabled = false;
            EffectControl.Instance.CreateDeathEffct(gameObject.transform.position, obj_name);
            RoleController.Instance.Recover(obj_name, gameObject, is_Self);
            // Every kill counts for both the endless and the level counters; type 1 is also
            // counted as a skill kill.
            EndlessModel.Instance.Total_des_count++;
            LevelModel.Instance.Atk_enemy_count++;

            if(type == 1)
            {
                EndlessModel.Instance.Skill_des_count++;
            }
            return;
        }
        // Only hits that leave the soldier alive play the hit sound; a kill returns above.
        AudioControl.Instance.PlayOrStopSoundByName("hit", true);
    }

    /// <summary>
    /// 碰撞检测
    /// </summary>
    /// <param name="collision"></param>
    private void OnCollisionEnter(Collision collision)
    {
        // Contact with a layer 8 object activates the soldier.
        if (collision.gameObject.layer == 8)
        {
            is_active = true;
        }

        // A moving soldier that collides with a soldier of the other side on layer 9 or 13 starts
        // attacking at once, without first reaching atk_dis.
        if (collision.gameObject.layer == 9 || collision.gameObject.layer == 13)
        {
            if (status == Constants.role_status_move)
            {
                BaseSoldiers role = collision.gameObject.GetComponent<BaseSoldiers>();
                if (status == Constants.role_status_move && role.is_Self != is_Self)
                {
                    status = Constants.role_status_atk;
                    is_move = false;
                }
            }
        }
    }

    /// <summary>
    /// 触发检测
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        // This runs only while the soldier is still above the cutoff line. Entering objects named
        // Cube2 or Cube4 redirects the agent to x 0 on the cutoff line, at the soldier's current
        // height.
        if(!is_show_screen)
        {
            if(other.name == "Cube2" || other.name == "Cube4")
            {
                 m_agent.SetDestination(new Vector3(0,transform.position.y,bottom_z));
            }
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="anim_name"></param>
    protected void PlayAnim(string anim_name)
    {
        // Skips the clip already stored in anim_name, so calls made every frame do not restart it;
        // callers set anim_name to null to force a replay. role_woodenHorse never plays clips
        // through here.
        if (this.anim_name == anim_name || obj_name == "role_woodenHorse")
            return;
        this.anim_name = anim_name;
        anim.Play(anim_name);
    }

    /// <summary>
    /// 判断攻击目标
    /// </summary>
    public void GetAtkType()
    {
        // Reads the side's current attack kind from RoleModel or EnemyModel; only a change resets
        // status to find. atk_dis follows the kind.
        string new_type;
        if (is_Self)
        {
            new_type = RoleModel.Instance.Attack_type;
        }
        else
        {
            new_type = EnemyModel.Instance.Attack_type;
        }

        if (Attack_type != new_type)
        {
            Attack_type = new_type;
            status = Constants.role_status_find;
        }
        if(Attack_type == "Attack_fort")
        {
            atk_dis = atk_fort_dis;
        }
        else if(Attack_type == "Attack_role")
        {
            atk_dis = atk_enemy_dis;
        }
        FindAtkTarget();
        // When no target is found, enemies fall back to forts, and own soldiers do so only on
        // levels that are multiples of 20 (level 40 falls back, level 41 does not). FindAtkTarget
        // has already set the wait status, so the fort is picked on the next search about a second
        // later.
        if(target == null)
        {
            if (!is_Self || (is_Self && level % 20 == 0))
            {
                Attack_type = "Attack_fort";
                atk_dis = atk_fort_dis;
            }

        }
    }

    /// <summary>
    /// 添加击飞效果
    /// </summary>
    /// <param name="pos"></param>
    public void AddForce(Vector3 pos,float time)
    {
        // Tweens the soldier to pos, then down to its starting height at the same x and z, each
        // leg taking time seconds; time 0.3 gives a 0.6 s knock-up.
        if (is_add_force) return;
        is_add_force = true;
        Sequence seq = DOTween.Sequence();
        float y = transform.position.y;
        seq.Append(transform.DOMove(pos, time)).Append(transform.DOMove(new Vector3(pos.x, y, pos.z), time)).OnComplete(delegate ()
        {
            is_add_force = false;
        });
    }

    /// <summary>
    /// 根据角色播放声音
    /// </summary>
    public void playAudioByName()
    {
        // Plays the attack sound that matches obj_name; names not listed play nothing.
        if(obj_name == "dragon")
        {
            AudioControl.Instance.PlayOrStopSoundByName("breath", true);
        }
        if (obj_name == "bowman")
        {
            AudioControl.Instance.PlayOrStopSoundByName("throw", true);
        }
        if (obj_name == "ultraman")
        {
            AudioControl.Instance.PlayOrStopSoundByName("kick", true);
        }
        if (obj_name == "robot")
        {
            AudioControl.Instance.PlayOrStopSoundByName("spin", true);
        }
        if (obj_name == "role_evil")
        {
            AudioControl.Instance.PlayOrStopSoundByName("reaper", true);
        }
        if (obj_name == "role_giantGod")
        {
            AudioControl.Instance.PlayOrStopSoundByName("hammer", true);
        }
    }

    /// <summary>
    /// Each DOTween.To on a throwaway number works only as a timer: its duration is the delay, and
    /// OnComplete does the work. role_giantGod and role_evil show the particle after 0.8 s or 0.2 s
    /// and leave it running. dragon, ultraman and role_woodenHorse show it after a delay and hide
    /// it again after play_time.
    /// </summary>
    public void playEffect()
    {
        if(obj_name == "role_giantGod" || obj_name == "role_evil")
        {
            float delay_time = 0;
            if (obj_name == "role_giantGod")
            {
                delay_time = 0.8f;
            }
            else if (obj_name == "role_evil")
            {
                delay_time = 0.2f;
            }
            int numA3 = 0;
            DOTween.To(() => numA3, H => numA3 = H, 3, delay_time).OnComplete(delegate ()
            {
                // Skipped if the soldier was deactivated during the delay.
                if (!gameObject.activeSelf) return;
                particle.gameObject.SetActive(true);
                particle.Stop();
                particle.Play();
            });
            return;
        }

        if(obj_name == "dragon" || obj_name == "ultraman" || obj_name == "role_woodenHorse")
        {
            float delay_time = 0f;
            float play_time = 0f;
            float number2 = 0;
            float number3 = 0;
            if(obj_name == "dragon")
            {
                delay_time = 1.2f;
                play_time = 0.6f;
            }else if(obj_name == "ultraman")
            {
                delay_time = 0.3f;
                play_time = 0.3f;
            }else if(obj_name == "role_woodenHorse")
            {
                delay_time = 0.0f;
                play_time = 0.5f;
            }
            DOTween.To(() => number2, H => number2 = H, 3.5f, delay_time).OnComplete(delegate ()
            {
                particle.gameObject.SetActive(true);
                particle.Stop();
                particle.Play();

                // Second timer: for dragon the particle appears at 1.2 s and hides at 1.8 s.
                DOTween.To(() => number3, H => number3 = H, 3.5f, play_time).OnComplete(delegate ()
                {
                    if (!gameObject.activeSelf) return;
                    particle.Stop();
                    particle.gameObject.SetActive(false);
                });
            });
        }
    }

    /// <summary>
    /// boss 终极技能
    /// </summary>
    /// <param name="isForward"></param>
    /// <param name="AtkTime"></param>
    protected void BossAtk(bool isForward=false,float AtkTime=1.5f)
    {
        // Entry point for subclasses. It accumulates Time.deltaTime, so it is meant to be called
        // every frame while attacking.
        BossSpecialAtk(isForward, AtkTime);
    }

    /// <summary>
    /// 无尽模式大战士奔跑时如果遇到英雄停止下来（普通攻击和大招攻击都要检测）
    /// </summary>
    private void BossSpecialAtk(bool isForward = false, float AtkTime = 1.5f)
    {
        // Uses the same hit timer as Atk, but each hit also plays the effect and the sound. Fort
        // hits land only within atk_fort_dis; otherwise the soldier searches again. Role hits pick
        // the nearest target through RoleController and swing the Stick hitbox. The distance check
        // that sends the soldier back to find runs only on a hit.
        pass_time += Time.deltaTime;
        if (pass_time > atk_speed)
        {
            pass_time = 0;
            anim_name = null;
            PlayAnim("Attack");
            playEffect();
            playAudioByName();   //播放对应的角色声音
            if(obj_name == "dragon")
            {
                particle.gameObject.transform.localRotation =  Quaternion.Euler(190, 90, 0); //龙的嘴巴要往上晃动下
            }
            switch(Attack_type)
            {
                case "Attack_fort":

                    //专门处理英雄面前有士兵的情况
                    if (is_Self)
                    {
                        target = fortTarget;

                        if (Vector3.Distance(target.transform.position, transform.position) < atk_fort_dis)
                        {
                            transform.LookAt(target.transform);
                            target.GetComponent<FortItem>().BeAttack(atk);
                        }
                        else
                        {
                            status = Constants.role_status_find;
                        }

                    }
                    else
                    {
                        target = EnemyController.Instance.getAttackFortTarget(this.transform.position);
                        if (Vector3.Distance(target.transform.position, transform.position) < atk_fort_dis)
                        {
                            transform.LookAt(target.transform);
                            target.GetComponent<FortItem>().BeAttack(atk);
                        }
                        else
                        {
                            status = Constants.role_status_find;
                        }
                    }
                    
                    break;
                case "Attack_role":
                    if(!target || !target.activeSelf)
                    {
                        status = Constants.role_status_find;
                        return;
                    }

                    //以最近的目标为终点目标
                    target = RoleController.Instance.GetAtkTarget(transform.position, is_Self, "bowman");
                    SpecialBossAtkEnemy(isForward,AtkTime); //boss大招攻击可以隔着boss进行攻击

                    // The soldier searches again beyond dis+3, e.g. atk_enemy_dis 2.5 plus 5
                    // against a dragon gives 10.5.
                    float distance = Vector3.Distance(target.transform.position, transform.position);
                    double dis = atk_enemy_dis;
                    if (obj_name == "dragon" && target.GetComponent<BaseSoldiers>().obj_name == "dragon")
                    {
                        particle.gameObject.transform.localRotation = Quaternion.Euler(160, 90, 0);  //调整火焰朝向
                    }
                    if (target.GetComponent<BaseSoldiers>().obj_name == "dragon")
                    {
                        dis += dragDistance;
                    }
                    if (distance > dis+3)
                    {
                        status = Constants.role_status_find;
                    }
                    break;
            }

        }
    }


    /// <summary>
    /// 无尽模式大战士专属
    /// </summary>
    private void SpecialBossAtkEnemy(bool isForward = false, float AtkTime = 1.5f)
    {
        // Damage is dealt through the child named StickItem: its Stick receives atk and side, and
        // the object is switched on after delay_time and off again after active_time. Only
        // soldiers entering its trigger in that window are hit. Names not listed keep zero delays.
        transform.LookAt(target.transform);
        GameObject stickItem = transform.Find("StickItem").gameObject;
        stickItem.GetComponentInChildren<Stick>().init(atk, 0,is_Self);
        float delay_time = 0;
        float active_time = 0;
        float number1 = 0f;
        float number2 = 0;
        if(obj_name=="dragon")
        {
            delay_time = 1.2f;
            active_time = 0.3f;
        }else if(obj_name=="ultraman")
        {
            delay_time = 0.3f;
            active_time = 0.3f;
        }else if (obj_name == "role_woodenHorse")
        {
            delay_time = 0f;
            active_time = 0.3f;
        }
        else if (obj_name == "robot")
        {
            delay_time = 0.2f;
            active_time = 0.3f;
        }else if (obj_name == "role_evil")
        {
            delay_time = 0.2f;
            active_time = 0.2f;
        }
        else if (obj_name == "role_giantGod")
        {
            delay_time = 0.8f;
            active_time = 0.3f;
        }

        DOTween.To(() => number2, H => number2 = H, 3.5f, delay_time).OnComplete(delegate ()
        {
            stickItem.SetActive(true);

            DOTween.To(() => number1, H => number1 = H, 3.5f, active_time).OnComplete(delegate()
            {
                stickItem.SetActive(false);
            });
        });
    }


    /// <summary>
    /// 获取士兵的强度等级
    /// </summary>
    /// <param name="isself">true:表示获取的是玩家的士兵强度，false:表示是怪物士兵的强度</param>
    /// <returns></returns>
    public int GetsoldiesLv(bool isself=false)
    {
        // Returns the strength tier that subclasses use to index stat tables (BigManItem subtracts
        // 1). Own soldiers use the player's saved tier, or GetAdvanceLv(130) while Is_support is
        // set in pass mode. Game types other than pass and endless return 0 for enemies.
        int advance_lv = 0;
        if (isself)
        {
            //引导中限制进阶至5阶
            advance_lv= GameData.Instance.LocalData.Is_support&&GameModel.Instance.Game_type == Constants.game_type_pass? GameData.Instance.GetAdvanceLv(130): GameData.Instance.PlayerData.Soldies_advace_lv;
        }
        else
        {
            //根据地图号调整怪物士兵的战力
            if (GameModel.Instance.Game_type == Constants.game_type_pass)
            {
                // Pass-mode enemies map level ranges to tiers: level 25 gives 2, level 540 gives
                // 7, and level 1000 or more gives 8, as does a level below 1.
                if (LevelModel.Instance.Level >= 1 && LevelModel.Instance.Level < 10)
                {
                    advance_lv = 1;
                }
                else if (LevelModel.Instance.Level >= 10 && LevelModel.Instance.Level < 30)
                {
                    advance_lv = 2;
                }
                else if (LevelModel.Instance.Level >= 30 && LevelModel.Instance.Level < 100)
                {
                    advance_lv = 3;
                }
                else if (LevelModel.Instance.Level >= 100 && LevelModel.Instance.Level < 180)
                {
                    advance_lv = 4;
                }
                else if (LevelModel.Instance.Level >= 180 && LevelModel.Instance.Level < 300)
                {
                    advance_lv = 5;
                }
                else if (LevelModel.Instance.Level >= 300 && LevelModel.Instance.Level < 540)
                {
                    advance_lv = 6;
                }
                else if (LevelModel.Instance.Level >= 540 && LevelModel.Instance.Level < 1000)
                {
                    advance_lv = 7;
                }
                else
                {
                    advance_lv = 8;
                }
                //由于无尽模式的等级已经控制在合理的范围内了，为了统一起见把无尽模式的等级转换下以便更好的方式调用
            }else if(GameModel.Instance.Game_type == Constants.game_type_wujin)
            {
                // Endless enemies map wave counts: wave 45 gives 6, and wave 100 or more gives 9,
                // as does wave 0.
                if(EndlessModel.Instance.Wave_count>=1 && EndlessModel.Instance.Wave_count <= 9)
                {
                    advance_lv = 2;
                }else if(EndlessModel.Instance.Wave_count >= 10 && EndlessModel.Instance.Wave_count <= 19)
                {
                    advance_lv = 3;
                }
                else if (EndlessModel.Instance.Wave_count >= 20 && EndlessModel.Instance.Wave_count <= 29)
                {
                    advance_lv = 4;
                }
                else if (EndlessModel.Instance.Wave_count >= 30 && EndlessModel.Instance.Wave_count <= 39)
                {
                    advance_lv = 5;
                }
                else if (EndlessModel.Instance.Wave_count >= 40 && EndlessModel.Instance.Wave_count <= 69)
                {
                    advance_lv = 6;
                }
                else if (EndlessModel.Instance.Wave_count >= 70 && EndlessModel.Instance.Wave_count <= 89)
                {
                    advance_lv = 7;
                }
                else if (EndlessModel.Instance.Wave_count >= 90 && EndlessModel.Instance.Wave_count <= 99)
                {
                    advance_lv = 8;
                }
                else
                {
                    advance_lv = 9;
                }
            }
        }
        return advance_lv;
    }
}
