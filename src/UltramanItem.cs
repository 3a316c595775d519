/*
 * Sets up a ground unit from the Ultraman tables with a 1 s attack interval. While the game is in
 * its attack status, it steps through create, find, atk and wait. It attacks through BossAtk with
 * true as the first argument and runs while is_move is set.
 */
using UnityEngine;

public class UltramanItem : BaseSoldiers
{
	public void Init(bool isSelf)
	{
		this.obj_name = "ultraman";
		this.atk_enemy_dis = 2.5f;
		this.atk_fort_dis = 5f;
		base.initData(isSelf);
		this.is_Self = isSelf;
		// Set after initData, so pass_time starts at 2.0.
		this.atk_speed = 1.0;
		this.pass_time = this.atk_speed + 1.0;
		this.speed = 2f;
		this.atk = AtkAndBloodData.Ultraman_atk[this.Soldies_advace_lv - 1];
		this.now_hp = AtkAndBloodData.Ultraman_blood[this.Soldies_advace_lv - 1];
		this.move_type = "ground";
		this.is_active = true;
		// Requires a child named StickItem, which is hidden at spawn.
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
				case Constants.role_status_create:
					this.status = Constants.role_status_find;
					break;
				case Constants.role_status_find:
					this.FindAtkTarget();
					break;
				case Constants.role_status_atk:
					this.BossAtk(true, (float)this.atk_speed);
					break;
				case Constants.role_status_wait:
					this.Wait();
					break;
				}
				if (this.is_move)
				{
					this.Move();
					this.PlayAnim("Run");
				}
				this.CheckIsBottom();
			}
		}
	}
}
