// Stand-in for 2D Toolkit (tk2d): tk2dSystem, the current asset platform and resources by name (blank placeholders, since the art is missing)
using System.Collections.Generic;
using UnityEngine;

public class tk2dSystem : ScriptableObject
{
	public static string CurrentPlatform { get; set; } = "1x";

	static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

	/// <summary>The named tk2d resource: a blank placeholder, the same one for the same name, kept across level loads.</summary>
	public static T LoadResourceByName<T>(string name) where T : Object
	{
		return Placeholder<T>(name);
	}

	internal static T Placeholder<T>(string name) where T : Object
	{
		Object o;
		string key = typeof(T).FullName + ":" + name;
		if (placeholders.TryGetValue(key, out o) && o != null) return (T)o;
		if (!typeof(Component).IsAssignableFrom(typeof(T))) return null;
		GameObject go = new GameObject(name);
		Object.DontDestroyOnLoad(go);
		T made = (T)(Object)go.AddComponent(typeof(T));
		placeholders[key] = made;
		return made;
	}
}
