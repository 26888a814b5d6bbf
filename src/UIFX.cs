/*
 * Plays a pooled UI particle effect at a point for a fixed time, then returns it to the pool and
 * calls back. create takes an instance from PoolSpawnsSystem for the given type, restarts its
 * particles and parents it under the given object on that object's layer. It then starts a tween
 * whose completion runs end. end fires the callback first, then deactivates the instance,
 * reparents it to the pool and stops its particles.
 */
using System;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIFX
{
	public enum Type
	{
		None,
		ItemUse,
		LevelUpStuff,
        RuneEquiped,
	}
	public UIFX.Type currentType;
	private GameObject fx;
	public Action callbackEnd;
	public int tweenValue;
	
	//--------------------------------------------------------------------------------------------------------------------
	public UIFX(UIFX.Type type, Vector3 destPt, GameObject parent, Action callback)
	{
		create(type, destPt,parent, callback);
	}
	
	public void create(UIFX.Type type, Vector3 destPt, GameObject parent, Action callback)
	{
		GameObject prefab = null;
		float timeAnim = 0;
		this.callbackEnd = callback;
		currentType = type;
		switch(currentType)
		{
        case UIFX.Type.ItemUse: 
            prefab = Singleton<AssetUIStore>.Instance.prefabUIFXItemUse;
            fx = PoolSpawnsSystem.GetNextObject(prefab, true);
            timeAnim = 1; 
            break;
        case UIFX.Type.LevelUpStuff:
            prefab = Singleton<AssetUIStore>.Instance.prefabUIFXLevelUpStuff;
            fx = PoolSpawnsSystem.GetNextObject(prefab, true);
            timeAnim = 0.5f;
            break;
        case UIFX.Type.RuneEquiped:
            prefab = Singleton<AssetUIStore>.Instance.prefabUIFXRuneEquiped;
            fx = PoolSpawnsSystem.GetNextObject(prefab, true);
            timeAnim = 0.5f;
            break;
		}
		
        // Stops any tween left on a reused pooled instance, so an earlier completion callback
        // cannot fire on it.
        HOTween.Kill(fx.transform);
		fx.gameObject.SetActive( true );
		foreach(ParticleSystem p in fx.GetComponentsInChildren<ParticleSystem>())
		{
			p.Clear(true);
			p.Play(true);
		}
		fx.transform.parent = parent.transform;
		fx.transform.localPosition = new Vector3(0, 0, 0);
		fx.transform.localScale = Vector3.one;
		
		SetLayerOnAll(fx, parent.layer);
		// Moves to destPt in world x and y but keeps the z that the object got from being placed
		// at the parent's origin.
		fx.transform.position = new Vector3(destPt.x, destPt.y, fx.transform.position.z);
		
		TweenParms parms = new TweenParms();
		// Tweens the rotation to its current value, so nothing moves; the tween only times the
		// effect and calls end after timeAnim (1 s for ItemUse, 0.5 s for the other two types).
		parms.Prop("eulerAngles",fx.transform.eulerAngles);
		parms.Ease(EaseType.EaseOutBack);
		parms.OnComplete(end);
		HOTween.To(fx.transform,timeAnim, parms);
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	private void end()
	{
        if(callbackEnd != null) callbackEnd();
		fx.gameObject.SetActive( false );
		fx.transform.parent = PoolSpawnsSystem.instance.transform;
		foreach(ParticleSystem p in fx.GetComponentsInChildren<ParticleSystem>())
		{
			p.Stop(true);
			p.Clear(true);
		}
	}
	
	 static private void SetLayerOnAll(GameObject obj, int layer)
	{
		// The true argument includes inactive children, and the root object itself is in the
		// result too.
		Transform[] allChildren = obj.GetComponentsInChildren<Transform>(true);
		
		foreach (Transform child in allChildren)
		{
			child.gameObject.layer = layer;
		}
	}
}
