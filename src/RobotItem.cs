/*
 * Sets up a ground unit from the Robot tables. Each frame in the attack game status it steps
 * through create, find, atk and wait. It attacks through BossAtk with false as the first argument,
 * runs while is_move is set, and then calls CheckIsBottom.
 */
using UnityEngine;

public class RobotItem : BaseSoldiers
{
	public void Init(bool isSelf)
	{
		this.obj_name = "robot";
		this.atk_enemy_dis = 2.5f;
		this.atk_fort_dis = 5f;
		base.initData(isSelf);
		this.is_Self = isSelf;
		// This class never sets atk_speed, so pass_time is based on the value left by initData.
		this.pass_time = this.atk_speed + 1.0;
		this.speed = 2f;
		this.atk = AtkAndBloodData.Robot_atk[this.Soldies_advace_lv - 1];
		this.now_hp = AtkAndBloodData.Robot_blood[this.Soldies_advace_lv - 1];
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
					this.BossAtk(false, (float)this.atk_speed);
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
