/*
 * Sets up a ground unit from the Evil tables with a 1.5 s attack interval. While the game is in
 * its attack status, Update steps it through create, find, atk and wait. It attacks through
 * BossAtk with true as the first argument, and it runs while is_move is set.
 */
using UnityEngine;

public class EvilItem : BaseSoldiers
{
	public void Init(bool isSelf)
	{
		this.obj_name = "role_evil";
		this.atk_enemy_dis = 2.5f;
		this.atk_fort_dis = 5f;
		base.initData(isSelf);
		this.is_Self = isSelf;
		// Set after initData, so this value replaces the base value; pass_time then starts at 2.5.
		this.atk_speed = 1.5;
		this.pass_time = this.atk_speed + 1.0;
		this.speed = 2f;
		this.atk = AtkAndBloodData.Evil_atk[this.Soldies_advace_lv - 1];
		this.now_hp = AtkAndBloodData.Evi_blood[this.Soldies_advace_lv - 1];
		this.move_type = "ground";
		this.is_active = true;
		// A child named StickItem is required; without one, Find returns null and the gameObject
		// access throws.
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
					// The interval is passed as a float, narrowed from the double field.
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
