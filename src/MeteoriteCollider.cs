/*
 * Any object on layer 13 that enters this trigger is sent to its BaseSoldiers component through
 * BaseBeAtk, with -1 as the damage.
 */
using UnityEngine;

public class MeteoriteCollider : MonoBehaviour
{
	private void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.layer == 13)
		{
			Debug.Log("陨石秒杀");
			// Every layer 13 object must carry BaseSoldiers, or this call throws.
			collider.gameObject.GetComponent<BaseSoldiers>().BaseBeAtk(-1f, 1);
		}
	}
}
