/*
 * Plays a pooled meteorite effect. Init restarts the particles, scales them, and keeps the
 * collider on for only 0.2 s. When the particle system stops, Unity calls OnParticleSystemStopped,
 * which shrinks the object to zero and returns it to pool_meteorite.
 */
using DG.Tweening;
using UnityEngine;

public class MeteoriteItem : MonoBehaviour
{
	private int type;

	private float scale;

	private void Start()
	{
		ParticleSystem.MainModule main = base.GetComponent<ParticleSystem>().main;
		main.loop = false;
		// With the Callback stop action, Unity calls OnParticleSystemStopped on this object.
		main.stopAction = ParticleSystemStopAction.Callback;
	}

	private void OnParticleSystemStopped()
	{
		Debug.Log("进入监听");
		base.transform.localScale = new Vector3(0f, 0f, 0f);
		NodePool.instance.putObj("pool_meteorite", base.gameObject);
	}

	public void Init(int type, float scale)
	{
		// Stopping before Play restarts the effect from its beginning when the object comes back
		// from the pool.
		base.gameObject.GetComponent<ParticleSystem>().Stop();
		base.gameObject.GetComponent<ParticleSystem>().Play();
		base.transform.GetComponent<Collider>().enabled = true;
		float number = 0f;
		// The tween toward 3.5 only serves as a 0.2 s timer; its value is never read.
		DOTween.To(() => number, delegate(float x)
		{
			number = x;
		}, 3.5f, 0.2f).OnComplete(delegate
		{
			base.transform.GetComponent<Collider>().enabled = false;
		});
		this.type = type;
		this.scale = scale;
		base.transform.localScale = new Vector3(scale, scale, scale);
		foreach (ParticleSystem particleSystem in base.transform.GetComponentsInChildren<ParticleSystem>())
		{
			ParticleSystem.MainModule main = particleSystem.main;
			main.scalingMode = ParticleSystemScalingMode.Local;
			particleSystem.transform.localScale = new Vector3(scale, scale, scale);
		}
	}

	private void ShowEffect()
	{
	}
}
