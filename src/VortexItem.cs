/*
 * Moves a pooled vortex in one of two modes. Type 1 tweens to end_pos over 10 s and then returns
 * to pool_vortex. Type 0 drifts each frame by del_pos × 2 per second, flips its x direction when
 * it touches layer 11, and returns to the pool once its local z passes end_pos.z. Layer 13 objects
 * it touches go to BaseBeAtk, and objects on layers 13 and 9 are also pushed unless they are one
 * of seven named units.
 */
using DG.Tweening;
using UnityEngine;

public class VortexItem : MonoBehaviour
{
	private int type;

	private GameModel game_model = GameModel.Instance;

	private Vector3 del_pos;

	private Vector3 end_pos;

	public void Init(int type, float scale, Vector3 end_pos)
	{
		this.type = type;
		this.game_model = GameModel.Instance;
		this.end_pos = end_pos;
		base.transform.localScale = new Vector3(scale, scale, scale);
		Debug.Log("scale" + scale);
		// The type 0 drift is 3 units/s on x and 2 on z, so after 2 s z has grown by 4.
		this.del_pos = new Vector3(1.5f, 0f, 1f);
		foreach (ParticleSystem particleSystem in base.transform.GetComponentsInChildren<ParticleSystem>())
		{
			ParticleSystem.MainModule main = particleSystem.main;
			main.scalingMode = ParticleSystemScalingMode.Local;
			particleSystem.transform.localScale = new Vector3(scale, scale, scale);
		}
		// Types other than 1 are neither tweened nor pooled here; only type 0 moves, through
		// Update.
		if (this.type == 1)
		{
			base.transform.DOMove(end_pos, 10f, false).OnComplete(delegate
			{
				NodePool.instance.putObj("pool_vortex", base.gameObject);
			});
		}
	}

	private void Update()
	{
		if (this.type == 0)
		{
			base.transform.localPosition += this.del_pos * Time.deltaTime * 2f;
			if (base.transform.localPosition.z > this.end_pos.z)
			{
				NodePool.instance.putObj("pool_vortex", base.gameObject);
			}
		}
	}

	private void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.layer == 13)
		{
			BaseSoldiers soldier = collider.gameObject.GetComponent<BaseSoldiers>();
			if (this.type == 0)
			{
				// Type 0 passes -1 as the damage; every other type passes 8.
				soldier.BaseBeAtk(-1f, 1);
			}
			else
			{
				soldier.BaseBeAtk(8f, 1);
			}
			// The seven listed units are never pushed. Any other soldier gets AddForce with its
			// own position raised by 3 and 0.8.
			if (!(soldier.obj_name == "bigMan") && !(soldier.obj_name == "dragon") && !(soldier.obj_name == "ultraman") && !(soldier.obj_name == "role_woodenHorse") && !(soldier.obj_name == "role_evil") && !(soldier.obj_name == "robot") && !(soldier.obj_name == "role_giantGod"))
			{
				soldier.AddForce(collider.gameObject.transform.localPosition + Vector3.up * 3f, 0.8f);
			}
		}
		else if (collider.gameObject.layer == 9)
		{
			// Layer 9 objects are pushed the same way but take no damage.
			BaseSoldiers soldier = collider.gameObject.GetComponent<BaseSoldiers>();
			if (!(soldier.obj_name == "bigMan") && !(soldier.obj_name == "dragon") && !(soldier.obj_name == "ultraman") && !(soldier.obj_name == "role_woodenHorse") && !(soldier.obj_name == "role_evil") && !(soldier.obj_name == "robot") && !(soldier.obj_name == "role_giantGod"))
			{
				soldier.AddForce(collider.gameObject.transform.localPosition + Vector3.up * 3f, 0.8f);
			}
		}
		else if (collider.gameObject.layer == 11)
		{
			// Only the x step is mirrored, so a type 0 vortex bounces sideways while still moving
			// along z. Type 1 never reads del_pos.
			this.del_pos = new Vector3(this.del_pos.x * -1f, 0f, this.del_pos.z);
		}
	}
}
