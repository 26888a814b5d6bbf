/*
 * Plays a one-shot hit effect at a point. The constructor takes a pooled object for the given
 * type, places it on the projectile layer at destPt, restarts its particles and tweens its scale
 * to 1. The tween's completion calls end, which returns the object to the pool and invokes the
 * callback. For type None no object is used and end runs at once.
 */
using UnityEngine;
using System;
using Holoville.HOTween;

public class IsoHit
{
	public enum Type{None, Simple, SimpleSlash, ExplosionBombe, Slash}

	public IsoHit.Type type;
	GameObject hit;
	Action callbackEnd;

	public IsoHit(IsoHit.Type type, Vector3 destPt, Action callback)
	{
		GameObject prefab = null;
		// Tween time in seconds; each case sets its own value.
		float duration = 1;

		this.type = type;
		callbackEnd = callback;

		switch(type)
		{
			case IsoHit.Type.None:
				end();
				return;
			case IsoHit.Type.Simple:
				prefab = Singleton<Library>.Instance.prefabHitSimple;
				hit = PoolSpawnsSystem.GetNextObject(prefab, true);
				duration = 0.5f;
				break;
			case IsoHit.Type.SimpleSlash:
				prefab = Singleton<Library>.Instance.prefabHitSimpleSlash;
				hit = PoolSpawnsSystem.GetNextObject(prefab, true);
				duration = 0.5f;
				break;
			case IsoHit.Type.ExplosionBombe:
				prefab = Singleton<Library>.Instance.prefabHitExplosionBombe;
				hit = PoolSpawnsSystem.GetNextObject(prefab, true);
				ParticleSystem particles  = hit.GetComponent<ParticleSystem>();
				// The explosion lasts as long as its particle system instead of the fixed half
				// second.
				duration = particles.duration;
				break;
			case IsoHit.Type.Slash:
				prefab = Singleton<Library>.Instance.prefabHitSlash;
				hit = PoolSpawnsSystem.GetNextObject(prefab, true);
				duration = 0.5f;
				break;
		}

		hit.transform.parent = Singleton<ProjectileLayer>.Instance.transform;
		// Resetting the local position first gives the object the layer's z. Only x and y are then
		// taken from destPt.
		hit.transform.localPosition = new Vector3(0, 0, 0);
		hit.transform.position = new Vector3(destPt.x, destPt.y, hit.transform.position.z);

		hit.gameObject.SetActive(true);

		foreach(ParticleSystem particles  in hit.GetComponentsInChildren<ParticleSystem>())
		{
			particles.Clear(true);
			particles.Play(true);
		}

		TweenParms parms = new TweenParms();
		// false makes the scale target absolute, so the effect grows or shrinks to exactly 1.
		parms.Prop("localScale", new Vector3(1, 1, 1), false);
		parms.Ease(EaseType.EaseOutBack);
		parms.OnComplete(end);
		
		HOTween.To(hit.transform, duration, parms);
	}

	void end()
	{
		// None never fetched an object, so there is nothing to return to the pool.
		if(type != Type.None)
		{
			hit.transform.parent = PoolSpawnsSystem.instance.transform;
			hit.gameObject.SetActive(false);
			
			foreach(ParticleSystem particles  in hit.GetComponentsInChildren<ParticleSystem>()){
				particles.Stop(true);
				particles.Clear(true);
			}
		}

		if(callbackEnd != null){
			callbackEnd();
		}
	}
}
