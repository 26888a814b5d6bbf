using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide host: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the tests: a fresh host and an empty data folder for each test; the GameConfig switches a test
/// changes are put back after it.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataFolder;
	readonly Dictionary<FieldInfo, object> config = new Dictionary<FieldInfo, object>();

	protected GameTest() {
		Host.Reset();
		dataFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataFolder);
		Application.persistentDataPathOverride = dataFolder;
		UnityEngine.Random.seed = 1234;
		// Statics that a boot or a floor change leaves behind.
		GameConfig.firstLoad = true;
		GameSave.idCurrentFloor = 0;
		foreach (FieldInfo f in typeof(GameConfig).GetFields(BindingFlags.Public | BindingFlags.Static))
			if (!f.IsLiteral && !f.IsInitOnly) config[f] = f.GetValue(null);
	}

	public virtual void Dispose() {
		foreach (KeyValuePair<FieldInfo, object> kv in config) kv.Key.SetValue(null, kv.Value);
		Host.Reset();
		try { Directory.Delete(dataFolder, true); } catch (IOException) { }
	}

	/// <summary>No exception was thrown inside a message, Invoke, coroutine or tween callback.</summary>
	protected static void NoExceptions() {
		List<string> errors = Host.Log.FindAll(l => l.Contains("Exception"));
		if (errors.Count > 0) Assert.Fail(string.Join("\n", errors));
	}

	// ---- plain objects, as a scene holds them (public: the scene builders WorldUi and WorldScene use them too) ----

	/// <summary>A root object named and tagged as the code looks it up.</summary>
	public static GameObject Tagged(string tag) {
		GameObject go = new GameObject(tag);
		go.tag = tag;
		return go;
	}

	/// <summary>A new object, under the parent if one is given.</summary>
	public static GameObject Go(string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		go.SetActive(active);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>A new child object under the parent.</summary>
	public static GameObject Child(GameObject parent, string name) {
		return Go(name, parent);
	}
}
