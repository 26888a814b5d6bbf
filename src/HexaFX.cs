/*
 * Plays a one-shot visual effect at a point using pooled objects. The constructor picks a prefab
 * by Type, takes an object from the pool, places and parents it, and restarts its particle
 * systems. It then starts a tween that only marks time; when that tween completes, end runs
 * callbackEnd, deactivates the object, moves it back under the pool and stops its particles. For
 * Texte effects, changeText can be called after construction to set the label and play a short
 * pop-in and pop-out.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public class HexaFX
{
    public HexaFX.Type				currentType;
	private GameObject				fx;
	/// <summary>
	/// Run by end when the effect's duration has elapsed, before the object is deactivated and
	/// returned to the pool.
	/// </summary>
	public Action 					callbackEnd;
	
	/// <summary>
	/// The constructors that take no parent place the effect under the ProjectileLayer singleton's
	/// object.
	/// </summary>
	public HexaFX(Type type, Vector3 destPt)
	{
		create(type, destPt, ProjectileLayer.Instance.gameObject, null);
	}
	
	public HexaFX(Type type, Vector3 destPt, Action callback)
	{
		create(type, destPt, ProjectileLayer.Instance.gameObject, callback);
	}
	
	public HexaFX(Type type, Vector3 destPt, GameObject parent, Action callback = null)
	{
		create(type, destPt, parent, callback);
	}
	
	public int tweenValue;
	
	public void create(Type type, Vector3 destPt, GameObject parent, Action callback)
	{
        GameObject	prefab					= null;
		float 		time					= 0;
		callbackEnd 						= callback;
		currentType							= type;
		// Each case picks the prefab and how long the effect lives, in seconds. None has no case,
		// so callers pass one of the other values for fx to be assigned.
		switch(currentType)
		{
            case HexaFX.Type.Restore:
                prefab = Library.Instance.prefabFXRestore;
                fx = PoolSpawnsSystem.GetNextObject(prefab, true);
                time = 2.5f;
                break;
		
            case HexaFX.Type.Power:
                prefab = Library.Instance.prefabFXPower;
                fx = PoolSpawnsSystem.GetNextObject(prefab, true);
                time = 2f;
                break;
            
            case HexaFX.Type.SmokePuff:
                prefab = Library.Instance.prefabFXSmokePuff;
                fx = PoolSpawnsSystem.GetNextObject(prefab, true);
                time = 0.5f;
                break;
            
            case HexaFX.Type.Voice:
                prefab = Library.Instance.prefabFXVoice;
                fx = PoolSpawnsSystem.GetNextObject(prefab, true);
                time = 4;
                break;
            
            case HexaFX.Type.Texte:
                prefab = Library.Instance.prefabFXTexte;
                fx = PoolSpawnsSystem.GetNextObject(prefab, true);
                time = 2f;
                break;
				
			case HexaFX.Type.SkillPaladinShield:
				prefab = Library.Instance.prefabSkillPaladinShield;
                fx = PoolSpawnsSystem.GetNextObject(prefab, true);
                time = 2f;
                break;
                
            case HexaFX.Type.SkillGuard:
				prefab = Library.Instance.prefabSkillGuard;
                fx = PoolSpawnsSystem.GetNextObject(prefab, true);
                time = 2f;
                break;
				
            case HexaFX.Type.SkillVigilance:
				prefab = Library.Instance.prefabSkillVigilance;
                fx = PoolSpawnsSystem.GetNextObject(prefab, true);
                time = 2f;
                break;
				
			case HexaFX.Type.Death:
				prefab = Library.Instance.prefabFXDeath;
                fx = PoolSpawnsSystem.GetNextObject(prefab, true);
				time = 2;
				break;
				
			case HexaFX.Type.LevelUp:
				prefab = TileLibrary.GetInstance().fxLevelUp;
                fx = PoolSpawnsSystem.GetNextObject(prefab, true);
                time = 3.5f;
				break;

			case HexaFX.Type.Rez:
				prefab = Library.Instance.prefabFXRez;
                fx = PoolSpawnsSystem.GetNextObject(prefab, true);
                time = 3.5f;
                break;
			
			case HexaFX.Type.Pa:
				prefab = Library.Instance.prefabFXPA;
				fx = PoolSpawnsSystem.GetNextObject(prefab, true);
				time = 2.04f;
				break;
		}
		
		// If the pool hands back an object whose earlier timer tween is still running, killing
		// that tween stops its end from hiding the object during this use.
		HOTween.Kill(fx.transform);
		
		fx.transform.parent	 			= parent.transform;
		// Zeroing the local position first means the z kept on the next line is the parent's z,
		// while x and y come from destPt.
		fx.transform.localPosition		= new Vector3(0.0f, 0.0f, 0.0f);
	    fx.transform.position           = new Vector3(destPt.x, destPt.y, fx.transform.position.z);
		fx.gameObject.SetActive(true);
		
		ParticleSystem[] 	particles	= fx.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem particle in particles)
		{
			// Clearing before playing restarts each system empty, so particles left from an
			// earlier use of the pooled object don't show.
			particle.Clear();
			particle.Play();
		}
		
		TweenParms parms = new TweenParms();
		// Tweening eulerAngles to its current value rotates nothing. The tween only acts as a
		// timer that calls end after time seconds, for example 2.5 s for Restore.
		parms.Prop("eulerAngles", fx.transform.eulerAngles);
		parms.Ease(EaseType.EaseOutBack);
		parms.OnComplete(end);
		HOTween.To (fx.transform, time, parms);
		
	}
	
	public void changeText(string text)
	{
		// Only Texte effects have a HexaFXText component; any other type ignores the call.
		switch(currentType)
		{
			case HexaFX.Type.Texte:
				HexaFXText c_text = fx.GetComponent<HexaFXText>();				
				c_text.changeText(text);
				txtAniStart();
				break;
		}
	}

	/// <summary>
	/// The label scales up from zero over 0.3 s. txtAniEnd then holds it for 1 s and shrinks it to
	/// zero in 0.1 s, 1.4 s in all, which fits inside the 2 s Texte lifetime.
	/// </summary>
	private void txtAniStart()
	{
		HexaFXText c_text = fx.GetComponent<HexaFXText>();		
		c_text.txt.transform.localPosition = new Vector3(0, 1.6f, 0);
		c_text.txt.scale = Vector3.zero;
		TweenParms parms = new TweenParms();
		parms.Prop("scale", Vector3.one);
		parms.Ease(EaseType.EaseOutExpo);
		parms.OnComplete(txtAniEnd);
		HOTween.To(c_text.txt, 0.3f, parms);
	}
	
	private void txtAniEnd()
	{
		HexaFXText c_text = fx.GetComponent<HexaFXText>();		
		TweenParms parms = new TweenParms();
		parms.Prop("scale", Vector3.zero);
		parms.Ease(EaseType.EaseInSine);
		parms.Delay(1f);
		HOTween.To(c_text.txt, 0.1f, parms);
	}
	
	private void end()
	{
		if (callbackEnd != null)
		{
			callbackEnd();
		}
		fx.gameObject.SetActive(false);
        fx.transform.parent = PoolSpawnsSystem.instance.transform;
		
		ParticleSystem[] 	particles	= fx.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem particle in particles)
		{
			particle.Stop();
			particle.Clear();
		}
	}
	
	public enum Type
	{
		None,
		Restore,
		SkillPaladinShield,
		Texte,
		SkillGuard,
		SkillVigilance,
		Death,
        Power,
        SmokePuff,
        Voice,
		LevelUp,
		Rez,
		Pa
	}
}
