// Stand-in for NGUI: NGUITools.AddChild and BetterList<T>
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	/// <summary>A copy of prefab under parent, at the parent's origin with no rotation and scale one, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
}

/// <summary>NGUI's list type.</summary>
public class BetterList<T>
{
	readonly List<T> mList = new List<T>();

	public void Add(T item) { mList.Add(item); }
	public bool Remove(T item) { return mList.Remove(item); }
	public bool Contains(T item) { return mList.Contains(item); }
	public IEnumerator<T> GetEnumerator() { return mList.GetEnumerator(); }
}
