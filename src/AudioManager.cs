/*
 * Persistent singleton that indexes every AudioAsset under its object by assetName and plays or
 * stops them by that name. Awake builds the index and then gives the manager its own emitter,
 * which AudioEmitter.Get falls back to. Standalone calls share one asset per name, while emitters
 * work on clones.
 */
using UnityEngine;
using System.Collections.Generic;

public class	AudioManager : UnitySingletonPersistent<AudioManager> {
	public enum AUDIO_PARAM
	{
		RAIN,
		DAY,
		INVENTORY
	};

	public Dictionary<string, AudioAsset> assets = new Dictionary<string, AudioAsset>();

	public override void	Awake() {
		base.Awake();
		resetAsset();

		// Add de l'emitter pour le son
		AudioEmitter.Add(this.gameObject);
	}

	/// <summary>
	/// Releases and nulls each asset's event instance first, then rebuilds the name map.
	/// Dictionary.Add throws if two child assets share an assetName.
	/// </summary>
	public void	resetAsset() {
		AudioAsset[] list = this.GetComponentsInChildren<AudioAsset>();
		foreach (AudioAsset each in list) {
			if (each.evt != null)
			{
				each.evt.release();
				each.evt = null;
			}
		}
		this.assets.Clear();

		list = this.GetComponentsInChildren<AudioAsset>();
		foreach (AudioAsset each in list) {
			GameConfig.DebugLogSound("Asset found : " + each.assetName);
			this.assets.Add(each.assetName, each);
		}
	}

	public AudioAsset	getAsset(string assetName) {
		// Checked first because ContainsKey throws on a null key.
		if (assetName == null)
			return null;
		if (this.assets.ContainsKey(assetName) == false) {
			return null;
		}
		return this.assets[assetName];
	}
	
	public void	playStandalone(string assetName) {
		playStandalone(assetName, this.gameObject);
	}
	
	public void	playStandalone(string assetName, GameObject go) {
		if (GameConfig.DISABLE_SOUND)
			return ;
		if (assetName == null)
			return ;
		if (this.assets.ContainsKey(assetName) == false)
			return ;
		AudioAsset	asset = this.assets[assetName];
		// Only this standalone path caches the event instance before each play. The emitter paths
		// do not.
		asset.CacheEventInstance();
		GameConfig.DebugLogSound("Play sound : " + assetName + " on : " + go.name);
		asset.play(go);
	}
	
	public void	stopStandAlone(string assetName) {
		stopStandAlone(assetName, this.gameObject);
	}
	
	public void	stopStandAlone(string assetName, GameObject go) {
		if (GameConfig.DISABLE_SOUND)
			return ;
		if (assetName == null)
			return ;
		if (this.assets.ContainsKey(assetName) == false)
			return ;
		AudioAsset	asset = this.assets[assetName];
		// go only appears in the log. The stop goes to the shared asset.
		GameConfig.DebugLogSound("Stop sound : " + assetName + " on : " + go.name);
		asset.stop();
	}
}
