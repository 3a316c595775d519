/*
 * Logs a message on each particle collision; Update does nothing.
 */
using UnityEngine;

public class VortexCollider : MonoBehaviour
{
	private void OnParticleCollision(GameObject other)
	{
		Debug.Log("粒子碰撞");
	}

	private void Update()
	{
	}
}
