/*
 * Sets up a ground soldier from the Capsule tables. In the attack game status it steps through
 * create, find, atk and wait and runs while is_move is set. In any other status it only plays
 * Wait.
 */
using UnityEngine;

public class CapsuleItem : BaseSoldiers
{
	public void Init(bool isSelf)
	{
		this.obj_name = "capsule";
		this.atk_enemy_dis = 2.5f;
		this.atk_fort_dis = 5f;
		base.initData(isSelf);
		this.is_Self = isSelf;
		// This class never sets atk_speed, so the value left by initData is used here.
		this.pass_time = this.atk_speed + 1.0;
		this.speed = 2f;
		this.atk = AtkAndBloodData.Capsule_atk[this.Soldies_advace_lv - 1];
		this.now_hp = AtkAndBloodData.Capsule_blood[this.Soldies_advace_lv - 1];
		this.move_type = "ground";
		this.is_active = true;
	}

	private void Update()
	{
		if (this.is_active)
		{
			if (this.game_model.Game_status != Constants.game_status_atk)
			{
				// Only this unit plays Wait outside the attack status; the others simply stop
				// updating.
				this.PlayAnim("Wait");
			}
			else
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
					this.Atk();
					break;
				case Constants.role_status_wait:
					this.Wait();
					break;
				}
				// Move and the Run animation run after the status step, every frame that is_move
				// is set.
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
