/*
 * Pooled projectile visual. initProjectile must run before launch: it picks the prefab and speed
 * for the type, takes an object from the pool, parents it to the projectile layer, stops its
 * particles and hides it. launch turns the projectile toward the target, places it at the start,
 * loops its particles and moves it in a straight line. endLaunch then spawns an IsoHit at the hit
 * point, stops the particles, returns the object to the pool and invokes the callback once.
 */
using UnityEngine;
using System;
using Holoville.HOTween;

[Serializable]
public class IsoProjectile
{
	public enum ProjectileType{None, Arrow, FireBall, Boomerang, Axe, Dagger, Bomb, Wind}

	public IsoProjectile.ProjectileType type;
	
	[NonSerialized]
	[DoNotSerialize]
	public Action callbackEndLaunch;

	/// <summary>
	/// Hit effect spawned at hitPt when the flight ends.
	/// </summary>
	public IsoHit.Type hitType;

	[NonSerialized]
	private Vector3 hitPt;

	/// <summary>
	/// Units per second along the flat x/y distance. At speed 42, a flight of 84 units takes 2
	/// seconds.
	/// </summary>
	public float speed = 30;
	public bool changeOrientation = true;
    
	[NonSerialized]
	[DoNotSerialize]
	private GameObject projectile;

	public bool useOriginalZ;

	public void initProjectile()
	{
		GameObject prefab = null;
		// Defaults are reset on every init, so values left by a previous type do not carry over.
		changeOrientation = true;
		useOriginalZ = false;

		// None leaves no projectile object.
		if(type == ProjectileType.None)
		{
			return;
		}

		switch(type)
		{
			case ProjectileType.Arrow:
				prefab = Singleton<Library>.Instance.prefabProjectileArrow;
				speed = 42;
				useOriginalZ = true;
				break;
			case ProjectileType.FireBall:
				prefab = Singleton<Library>.Instance.prefabProjectileFireBall;
				speed = 30;
				useOriginalZ = true;
				break;
			case ProjectileType.Boomerang:
				prefab = Singleton<Library>.Instance.prefabProjectileBoomerang;
				speed = 20;
				useOriginalZ = true;
				break;
			case ProjectileType.Dagger:
				prefab = Singleton<Library>.Instance.prefabProjectileDagger;
				speed = 30;
				useOriginalZ = true;
				break;
			case ProjectileType.Axe:
				prefab = Singleton<Library>.Instance.prefabProjectileAxe;
				speed = 30;
				useOriginalZ = true;
				break;
			case ProjectileType.Bomb:
				prefab = Singleton<Library>.Instance.prefabProjectileBomb;
				speed = 20;
				useOriginalZ = true;
				break;
			case ProjectileType.Wind:
				prefab = Singleton<Library>.Instance.prefabProjectileWind;
				changeOrientation = false;
				speed = 20;
				useOriginalZ = true;
				break;
		}

		projectile = PoolSpawnsSystem.GetNextObject(prefab, true);
		projectile.transform.parent = Singleton<ProjectileLayer>.Instance.transform;
		projectile.transform.localPosition = new Vector3(0, 0, 0);

		foreach(ParticleSystem particles in projectile.GetComponentsInChildren<ParticleSystem>()){
			particles.Stop(true);
			particles.Clear(true);
		}

		projectile.SetActive(false);
	}

	public void launch(Vector3 start, Vector3 target, Vector3 hit, Action callback)
	{
		hitPt = hit;
		callbackEndLaunch = callback;

		if(changeOrientation)
		{
			// The flat direction is compared with Vector3.left. Vector3.Angle returns only 0 to
			// 180, so the sign is taken from forward.y. The extra 180 degrees makes the sprite
			// face the target rather than the start.
			Vector3 forward = start-target;
			forward.z = 0;
			Vector3 left = Vector3.left;
			float rotY = Vector3.Angle(forward, left);
			if(forward.y > 0)
			{
				rotY *= -1;
			}

			projectile.transform.rotation = Quaternion.identity;
			projectile.transform.Rotate(0, 0, rotY+180);
		}

		// Keeps the pooled object's own z unless the type asks for the start point's z.
		float zProj = projectile.transform.position.z;
		if(useOriginalZ)
		{
			zProj = start.z;
		}

		projectile.transform.position = new Vector3(start.x, start.y, zProj);

		projectile.SetActive(true);

		foreach(ParticleSystem particles  in projectile.GetComponentsInChildren<ParticleSystem>()){
			particles.Clear(true);
			particles.loop = true;
			particles.Play();
		}

		Vector3 destPt = target;
		zProj = projectile.transform.position.z;
		if(useOriginalZ)
		{
			zProj = target.z;
		}

		destPt.z = zProj;

		// z is dropped so that depth differences do not lengthen the flight time.
		float duration = Vector3.Distance(new Vector3(projectile.transform.position.x, projectile.transform.position.y, 0), new Vector3(destPt.x, destPt.y, 0))/speed;
		
		TweenParms parms = new TweenParms();
		parms.Prop("position", destPt);
		parms.Ease(EaseType.Linear);
		parms.OnComplete(endLaunch);
		
		HOTween.To(projectile.transform, duration, parms);
	}

	void endLaunch()
	{
		projectile.SetActive(false);
		// The hit effect gets no callback, so the launch callback does not wait for it.
		new IsoHit(hitType, hitPt, null);
		
		foreach(ParticleSystem particles  in projectile.GetComponentsInChildren<ParticleSystem>()){
			particles.loop = false;
			particles.Stop(true);
			particles.Clear(true);
		}

		projectile.SetActive(false);
		projectile.transform.parent = PoolSpawnsSystem.instance.transform;

		if(callbackEndLaunch != null){
			callbackEndLaunch();
			// Cleared after use so a later completion cannot run the same callback again.
			callbackEndLaunch = null;
		}
	}
}
