/*
 * Runs a ranged ground soldier that begins in the attack status. If it spawns beyond bottom_z, it
 * first sends its nav agent 20 units down the z axis. Each frame, CheckAtk adds to pass_time, and
 * once that passes atk_speed it chooses a target, faces it and schedules Archery half a second
 * later. Archery spawns an arrow, then Bezier_Creat and Bezier_Move tween it along a 12-point
 * quadratic curve, and after the last point the arrow is asked to check its collision.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class BowmanItem : BaseSoldiers
{
	/// <summary>
	/// Aim point, one unit above the target, that CheckAtk sets and Archery reuses.
	/// </summary>
	private Vector3 target_pos;

	public void Init(bool isSelf)
	{
		this.obj_name = "bowman";
		this.atk_enemy_dis = 2.5f;
		this.atk_fort_dis = 5f;
		base.initData(isSelf);
		// Because pass_time starts above atk_speed, the first CheckAtk shoots at once.
		this.pass_time = this.atk_speed + 1.0;
		this.is_Self = isSelf;
		this.atk = AtkAndBloodData.Bowman_atk[this.Soldies_advace_lv - 1];
		this.now_hp = AtkAndBloodData.Bowman_blood[this.Soldies_advace_lv - 1];
		this.status = Constants.role_status_atk;
		this.move_type = "ground";
		this.is_active = true;
		if (base.transform.position.z > this.bottom_z)
		{
			this.m_agent.SetDestination(new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 20f));
			this.PlayAnim("Run");
		}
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
					this.CheckAtk();
					break;
				// create, find and move all lead into CheckAtk, so this unit never searches for
				// targets through FindAtkTarget.
				case Constants.role_status_create:
					this.status = Constants.role_status_atk;
					break;
				case Constants.role_status_find:
					this.CheckAtk();
					break;
				case Constants.role_status_move:
					this.CheckAtk();
					break;
				case Constants.role_status_wait:
					this.Wait();
					break;
				}
				this.CheckIsBottom();
			}
		}
	}

	public void CheckAtk()
	{
		this.pass_time += Time.deltaTime;
		if (this.pass_time > this.atk_speed)
		{
			// Resetting to -0.3 instead of 0 makes each later shot wait atk_speed plus 0.3
			// seconds.
			this.pass_time = -0.3;
			this.anim_name = null;
			// A null Attack_type, or any name other than these two, keeps the previous target.
			string attack_type = this.Attack_type;
			if (attack_type != null)
			{
				if (!(attack_type == "Attack_fort"))
				{
					if (attack_type == "Attack_role")
					{
						this.target = RoleController.Instance.GetBowmanTarget(base.transform.position, this.is_Self, "bowman");
					}
				}
				else if (this.is_Self)
				{
					this.target = this.fortTarget;
				}
				else
				{
					this.target = EnemyController.Instance.getAttackFortTarget(base.transform.position);
				}
			}
			// The timer is spent even when there is no live target, so the next try waits a full
			// interval.
			if (this.target != null && this.target.activeSelf)
			{
				this.target_pos = this.target.transform.position + new Vector3(0f, 1f, 0f);
				base.transform.LookAt(this.target_pos);
				this.PlayAnim("Attack");
				base.playAudioByName();
				// Archery runs 0.5 s later, and by then the target may have moved or been
				// disabled.
				base.Invoke("Archery", 0.5f);
			}
		}
	}

	private void Archery()
	{
		// If the target is gone, the arrow flies to the last aim point that CheckAtk saved.
		if (this.target != null && this.target.activeSelf)
		{
			this.target_pos = this.target.transform.position + new Vector3(0f, 1f, 0f);
		}
		GameObject arrow = BulletController.Instance.createArrow();
		arrow.GetComponent<ArrowItem>().Init(this.target, this.atk, this.Attack_type, this.is_Self);
		arrow.transform.position = base.transform.position + new Vector3(0f, 1.5f, 0f);
		this.Bezier_Creat(arrow.transform, arrow.transform.position, this.target_pos);
	}

	/// <summary>
	/// The control point sits a quarter of the way along x and z, at height (start y + end y) ×
	/// 2.5. For example, start y 1.5 and end y 1 give 6.25.
	/// </summary>
	private void Bezier_Creat(Transform bullet, Vector3 begin_pos, Vector3 end_pos)
	{
		if (this.target != null && this.target.activeSelf)
		{
			end_pos = this.target.transform.position + new Vector3(0f, 1f, 0f);
		}
		List<Vector3> points = new List<Vector3>();
		float x = begin_pos.x + (end_pos.x - begin_pos.x) * 0.25f;
		float y = (begin_pos.y + end_pos.y) * 2.5f;
		float z = begin_pos.z + (end_pos.z - begin_pos.z) * 0.25f;
		Vector3 p = new Vector3(x, y, z);
		// Each of the 12 segments lasts distance / 360 s, so the whole flight takes distance / 30
		// s. A 15-unit shot takes 0.5 s.
		float time = Vector3.Distance(end_pos, begin_pos) / 30f / 12f;
		// Samples t from 1/12 up to 12/12, skipping the start point and ending on end_pos.
		for (int i = 1; i < 13; i++)
		{
			Vector3 point = Util.BezierMath2(begin_pos, p, end_pos, i * 0.083333336f);
			points.Add(point);
		}
		this.Bezier_Move(points, bullet, time, 0);
	}

	/// <summary>
	/// Works recursively: each finished DOMove starts the segment at the next index, and once i
	/// reaches the point count the arrow checks for a hit.
	/// </summary>
	private void Bezier_Move(List<Vector3> points, Transform bullet, float time, int i = 0)
	{
		if (i >= points.Count)
		{
			bullet.GetComponent<ArrowItem>().checkIsCollider();
		}
		else
		{
			Vector3 point = points[i];
			bullet.DOMove(point, time, false).OnComplete(delegate
			{
				i++;
				this.Bezier_Move(points, bullet, time, i);
			});
		}
	}
}
