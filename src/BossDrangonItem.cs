/*
 * Sets up a flying dragon unit from the Boss1 attack and health tables. Each frame, but only while
 * the game is in its attack status, Update steps the unit through create, find, atk and wait,
 * moves it whenever is_move is set, and then calls CheckIsBottom.
 */
using UnityEngine;

public class BossDrangonItem : BaseSoldiers
{
	public void Init(bool isSelf)
	{
		this.obj_name = "dragon";
		this.atk_enemy_dis = 6f;
		this.atk_fort_dis = 5f;
		this.atk_speed = 2.0;
		// pass_time starts one second past atk_speed (3.0 against 2.0). atk_speed is set before
		// initData here, while most other units set it after.
		this.pass_time = this.atk_speed + 1.0;
		base.initData(isSelf);
		this.is_Self = isSelf;
		this.speed = 2f;
		// Soldies_advace_lv is a 1-based index, so level 1 reads element 0 of each table.
		this.atk = AtkAndBloodData.Boss1_atk[this.Soldies_advace_lv - 1];
		this.now_hp = AtkAndBloodData.Boss1_blood[this.Soldies_advace_lv - 1];
		this.status = Constants.role_status_create;
		this.move_type = "air";
		this.PlayAnim("Wait");
		this.is_active = true;
		base.transform.Find("StickItem").gameObject.SetActive(false);
	}

	private void Update()
	{
		if (this.is_active)
		{
			if (this.game_model.Game_status == Constants.game_status_atk)
			{
				switch (this.status)
				{
				case Constants.role_status_atk:
					this.BossAtk(true, (float)this.atk_speed);
					break;
				case Constants.role_status_create:
					// The create status lasts one frame, and the next Update goes on to find.
					this.status = Constants.role_status_find;
					break;
				case Constants.role_status_find:
					this.FindAtkTarget();
					break;
				case Constants.role_status_wait:
					this.Wait();
					break;
				}
				if (this.is_move)
				{
					this.Move();
					// Unlike the ground units, it keeps the Wait animation while moving.
					this.PlayAnim("Wait");
				}
				this.CheckIsBottom();
			}
		}
	}
}
