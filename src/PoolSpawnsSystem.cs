using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Pool of reusable clones (effects, hits, projectiles), kept per prefab. A clone is free while it
/// is inactive and parented under the pool; callers hand a clone back by parenting it to
/// instance.transform and deactivating it.
/// </summary>
public class PoolSpawnsSystem : Singleton<PoolSpawnsSystem> {

	[Serializable]
	public class PoolPreload {
		public GameObject prefab;
		public int count;
	}

	/// <summary>
	/// Set in the inspector: how many clones of each prefab PreloadAllObjects makes in advance.
	/// </summary>
	public List<PoolPreload> preloads = new List<PoolPreload>();

	private Dictionary<GameObject, List<GameObject>> pool = new Dictionary<GameObject, List<GameObject>>();

	/// <summary>
	/// The scene's pool; one is created on an empty GameObject when the scene holds none.
	/// </summary>
	public static PoolSpawnsSystem instance {
		get {
			return Instance;
		}
	}

	/// <summary>
	/// Returns a free clone of prefab, or a new one when none is free, set active, so it is no
	/// longer free. Every caller asks for an active clone, so active is not read.
	/// </summary>
	public static GameObject GetNextObject(GameObject prefab, bool active) {
		if (prefab == null) {
			return null;
		}
		PoolSpawnsSystem system = instance;
		List<GameObject> clones = system.getClones(prefab);
		GameObject result = null;
		foreach (GameObject clone in clones) {
			if (!clone.activeSelf && clone.transform.parent == system.transform) {
				result = clone;
				break;
			}
		}
		if (result == null) {
			result = system.createClone(prefab, clones);
		}
		result.SetActive(true);
		return result;
	}

	/// <summary>
	/// Tops every preloaded prefab up to its count, so calling it again adds nothing.
	/// </summary>
	public static void PreloadAllObjects() {
		PoolSpawnsSystem system = instance;
		foreach (PoolPreload preload in system.preloads) {
			if (preload == null || preload.prefab == null) continue;
			List<GameObject> clones = system.getClones(preload.prefab);
			while (clones.Count < preload.count) {
				system.createClone(preload.prefab, clones);
			}
		}
	}

	/// <summary>
	/// Takes every clone back: deactivated and parented under the pool, so destroying the battle
	/// layers does not destroy them. Clones that were destroyed anyway are dropped.
	/// </summary>
	public static void resetAllObject() {
		PoolSpawnsSystem system = instance;
		foreach (List<GameObject> clones in system.pool.Values) {
			clones.RemoveAll(clone => clone == null);
			foreach (GameObject clone in clones) {
				clone.SetActive(false);
				clone.transform.parent = system.transform;
			}
		}
	}

	/// <summary>
	/// The clones of prefab, without the ones destroyed since.
	/// </summary>
	List<GameObject> getClones(GameObject prefab) {
		List<GameObject> clones;
		if (!pool.TryGetValue(prefab, out clones)) {
			clones = new List<GameObject>();
			pool[prefab] = clones;
		}
		clones.RemoveAll(clone => clone == null);
		return clones;
	}

	GameObject createClone(GameObject prefab, List<GameObject> clones) {
		GameObject clone = (GameObject)Instantiate(prefab);
		clone.SetActive(false);
		clone.transform.parent = transform;
		clones.Add(clone);
		return clone;
	}
}
