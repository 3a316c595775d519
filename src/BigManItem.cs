/*
 * Ground soldier named bigMan: it sets its reach, calls the shared initData, takes attack and hp
 * from AtkAndBloodData by strength tier, and runs the base state machine from Update.
 */
using UnityEngine;

public class BigManItem : BaseSoldiers
{
    public void Init(bool isSelf)
    {
        obj_name = "bigMan";
        atk_enemy_dis = 2.5f;
        atk_fort_dis = 5;
        initData(isSelf);

        is_Self = isSelf;
        // Starting above atk_speed makes its first hit come on the first Atk frame.
        pass_time = atk_speed + 1;
        speed = 2;
        atk = AtkAndBloodData.Bigman_atk[Soldies_advace_lv - 1];
        now_hp = AtkAndBloodData.Bigman_blood[Soldies_advace_lv - 1];
        move_type = "ground";
        is_active = true;
    }

    private void Update()
    {
        // Outside the attack game status the soldier only idles. Otherwise status picks the step,
        // and movement runs alongside it whenever is_move is set.
        if (!is_active) return;
        if (game_model.Game_status != Constants.game_status_atk)
        {
            PlayAnim("Wait");
            return;
        }
        switch (status)
        {
            case Constants.role_status_create:
                status = Constants.role_status_find;
                break;
            case Constants.role_status_find:
                FindAtkTarget();
                break;
            case Constants.role_status_atk:
                Atk();
                break;
            case Constants.role_status_wait:
                Wait();
                break;
        }

        if (is_move)
        {
            Move();
            PlayAnim("Run");
        }

        CheckIsBottom();
    }
}
