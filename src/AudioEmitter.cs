/*
 * Keeps per-object copies of the audio assets that AudioManager holds. Add puts an emitter on a
 * child at the object's origin. Get finds the emitter on an object, or else uses the manager's own
 * emitter. addAsset clones a manager asset under the emitter and registers the clone by name.
 * play, stop and stopAllSound act only on names registered on this emitter and quietly ignore any
 * other name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class AudioEmitter : MonoBehaviour {
	private Dictionary<string, AudioAsset> assets = new Dictionary<string, AudioAsset>();

	public static void             Add(GameObject go) {
		(new GameObject{ name = "soundEmitter", transform = { parent = go.transform, localPosition = Vector3.zero }}).AddComponent<AudioEmitter>();
	}

	/// <summary>
	/// GetComponentInChildren also checks go itself. The fallback needs the manager to have an
	/// emitter, and its Awake adds one.
	/// </summary>
	public static AudioEmitter     Get(GameObject go) {
		AudioEmitter soundEmitter = go.GetComponentInChildren<AudioEmitter>();
		if (soundEmitter == null) {
			return (Get(AudioManager.Instance.gameObject));
		}
		return (soundEmitter);
	}
	
	public void addAsset(string assetName) {
		AudioAsset	asset = AudioManager.Instance.getAsset(assetName);
		if (asset == null) {
			return ;
		}
		// The clone sits under this emitter at local zero, so play(assetName) sounds from the
		// emitter's place.
		GameObject	copy = (GameObject)GameObject.Instantiate(asset.gameObject);
		copy.transform.parent = transform;
		copy.transform.localPosition = Vector3.zero;
		AudioAsset	newAsset = copy.GetComponent<AudioAsset>();
		if (newAsset == null) {
			return ;
		}
		// If the same name is added again, the copy registered first stays in use.
		if (assets.ContainsKey(newAsset.assetName) == true) {
			return ;
		}
		assets.Add(newAsset.assetName, newAsset);
		// The asset is registered before init runs, and the result of init is not checked.
		newAsset.init();
	}
	
	public AudioAsset	getAsset(string assetName) {
		if (assets.ContainsKey(assetName) == false) {
			return (null);
		}

		AudioAsset	asset = assets[assetName];
		return (asset);
	}

	public void	play(string assetName) {
		if (assets.ContainsKey(assetName) == false) {
			return ;
		}

		AudioAsset	asset = assets[assetName];
		GameConfig.DebugLogSound("Play sound 2 : " + assetName + " on : " + asset.gameObject.name);
		asset.play(asset.gameObject);
	}
	
	public void	play(string assetName, GameObject go) {
		if (assets.ContainsKey(assetName) == false) {
			return ;
		}
		GameConfig.DebugLogSound("Play sound : " + assetName + " on : " + go.name);
		AudioAsset	asset = assets[assetName];
		asset.play(go);
	}
	
	public void	stop(string assetName) {
		if (assets.ContainsKey(assetName) == false) {
			return ;
		}
		AudioAsset	asset = assets[assetName];
		asset.stop();
	}

	public void	stopAllSound() {
		foreach (KeyValuePair<string, AudioAsset> entry in assets) {
			entry.Value.stop();
		}
	}
}
