// Replacement for UnitySerializer (outside code no registry serves): LevelSerializer saves a GameObject tree's component state to bytes and loads a saved file back onto the objects of the same names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using Serialization;
using UnityEngine;

/// <summary>
/// Save: the object, its children by name (recursively), each component's type and its saved
/// members (see SaveRules), as UTF-8 JSON. Load: the whole file is read and checked first; then
/// the saved objects are found by name (the root among the loaded objects, children by name under
/// it) or created, missing components are added, and the values are written back while
/// IsDeserializing is true. Then onComplete runs; a missing, unreadable or corrupt file runs
/// onError instead (or, without onError, logs an error and calls nothing).
/// </summary>
public static class LevelSerializer
{
	const string Format = "LevelSerializer";
	const int Version = 1;

	sealed class ObjectPlan
	{
		public string name;
		public List<ComponentPlan> components = new List<ComponentPlan>();
		public List<ObjectPlan> children = new List<ObjectPlan>();
	}

	sealed class ComponentPlan
	{
		public Type type;
		public List<KeyValuePair<SavedMember, object>> values;
	}

	/// <summary>True while a load is writing values back onto the objects.</summary>
	public static bool IsDeserializing { get; private set; }

	public static byte[] SaveObjectTree(GameObject rootOfTree)
	{
		if (rootOfTree == null) throw new ArgumentNullException("rootOfTree");
		MemoryStream stream = new MemoryStream();
		using (Utf8JsonWriter json = new Utf8JsonWriter(stream))
		{
			SaveWriter writer = new SaveWriter(json);
			json.WriteStartObject();
			json.WriteString("format", Format);
			json.WriteNumber("version", Version);
			json.WritePropertyName("root");
			WriteObject(json, writer, rootOfTree);
			json.WriteEndObject();
		}
		return stream.ToArray();
	}

	static void WriteObject(Utf8JsonWriter json, SaveWriter writer, GameObject go)
	{
		json.WriteStartObject();
		json.WriteString("name", go.name);
		json.WriteStartArray("components");
		foreach (Component component in go.GetComponents(typeof(Component)))
		{
			if (component == null || component is Transform) continue;
			Type type = component.GetType();
			if (type.IsDefined(typeof(DoNotSerializeAttribute), true)) continue;
			json.WriteStartObject();
			json.WriteString("type", SavedTypeNames.Name(type));
			json.WriteStartObject("members");
			writer.WriteMembers(component, SaveRules.ComponentMembers(type));
			json.WriteEndObject();
			json.WriteEndObject();
		}
		json.WriteEndArray();
		json.WriteStartArray("children");
		foreach (Transform child in go.transform) WriteObject(json, writer, child.gameObject);
		json.WriteEndArray();
		json.WriteEndObject();
	}

	public static void LoadObjectTreeFromFile(string filename, Action<LevelLoader> onComplete = null)
	{
		Load(filename, onComplete, null);
	}

	public static void LoadObjectTreeFromFile(string filename, Action<LevelLoader> onComplete, Action<LevelLoader> onError)
	{
		Load(filename, onComplete, onError);
	}

	static void Load(string filename, Action<LevelLoader> onComplete, Action<LevelLoader> onError)
	{
		string problem = null;
		ObjectPlan plan = null;
		try
		{
			plan = ReadFile(filename);
		}
		catch (Exception e)
		{
			problem = e.GetType().Name + ": " + e.Message;
		}

		if (problem == null)
		{
			IsDeserializing = true;
			try
			{
				ApplyObject(plan, FindRoot(plan));
			}
			catch (Exception e)
			{
				problem = e.GetType().Name + ": " + e.Message;
			}
			finally
			{
				IsDeserializing = false;
			}
		}

		if (problem != null)
		{
			string message = "LevelSerializer: cannot load " + filename + " (" + problem + ")";
			if (onError == null)
			{
				Debug.LogError(message);
				return;
			}
			Debug.LogWarning(message);
		}
		Action<LevelLoader> callback = problem == null ? onComplete : onError;
		if (callback == null) return;

		GameObject holder = new GameObject("LevelLoader");
		holder.hideFlags = HideFlags.HideAndDontSave;
		try
		{
			callback(holder.AddComponent<LevelLoader>());
		}
		finally
		{
			if (holder != null) UnityEngine.Object.Destroy(holder);
		}
	}

	// ---- reading: the whole file is decoded before anything in the scene changes ----

	static ObjectPlan ReadFile(string filename)
	{
		byte[] data = File.ReadAllBytes(filename);
		using (JsonDocument document = JsonDocument.Parse(data))
		{
			JsonElement top = document.RootElement;
			JsonElement part;
			if (top.ValueKind != JsonValueKind.Object || !top.TryGetProperty("format", out part)
				|| part.ValueKind != JsonValueKind.String || part.GetString() != Format)
				throw new FormatException("not a LevelSerializer save");
			if (top.GetProperty("version").GetInt32() != Version) throw new FormatException("unknown save version");
			return ReadObject(top.GetProperty("root"), new SaveReader());
		}
	}

	static ObjectPlan ReadObject(JsonElement element, SaveReader reader)
	{
		ObjectPlan plan = new ObjectPlan();
		plan.name = element.GetProperty("name").GetString();
		if (plan.name == null) throw new FormatException("object without a name");
		foreach (JsonElement saved in element.GetProperty("components").EnumerateArray())
		{
			string typeName = saved.GetProperty("type").GetString();
			Type type = SavedTypeNames.Resolve(typeName);
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogWarning("LevelSerializer: component type " + typeName + " no longer exists; skipped");
				continue;
			}
			ComponentPlan component = new ComponentPlan();
			component.type = type;
			component.values = reader.ReadMembers(saved.GetProperty("members"), SaveRules.ComponentMembers(type));
			plan.components.Add(component);
		}
		foreach (JsonElement child in element.GetProperty("children").EnumerateArray())
			plan.children.Add(ReadObject(child, reader));
		return plan;
	}

	// ---- writing back onto the scene ----

	/// <summary>
	/// The loaded object of the saved root's name: one holding more of the saved component types wins,
	/// then a root object over a child; created when there is none.
	/// </summary>
	static GameObject FindRoot(ObjectPlan plan)
	{
		GameObject best = null;
		int bestScore = -1;
		foreach (UnityEngine.Object found in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
		{
			GameObject candidate = (GameObject)found;
			if (candidate.name != plan.name) continue;
			int score = candidate.transform.parent == null ? 1 : 0;
			foreach (ComponentPlan component in plan.components)
				if (candidate.GetComponent(component.type) != null) score += 2;
			if (score > bestScore)
			{
				best = candidate;
				bestScore = score;
			}
		}
		return best != null ? best : new GameObject(plan.name);
	}

	static void ApplyObject(ObjectPlan plan, GameObject go)
	{
		Dictionary<Type, int> typesSeen = new Dictionary<Type, int>();
		foreach (ComponentPlan saved in plan.components)
		{
			int index;
			typesSeen.TryGetValue(saved.type, out index);
			typesSeen[saved.type] = index + 1;
			Component component = NthComponent(go, saved.type, index);
			if (component == null) component = go.AddComponent(saved.type);
			if (component == null) continue;
			foreach (KeyValuePair<SavedMember, object> value in saved.values)
			{
				try
				{
					value.Key.Set(component, value.Value);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogWarning("LevelSerializer: " + saved.type.Name + "." + value.Key.key + " not restored: " + e.InnerException.Message);
				}
			}
		}

		Dictionary<string, int> namesSeen = new Dictionary<string, int>();
		foreach (ObjectPlan child in plan.children)
		{
			int index;
			namesSeen.TryGetValue(child.name, out index);
			namesSeen[child.name] = index + 1;
			GameObject childObject = NthChild(go.transform, child.name, index);
			if (childObject == null)
			{
				childObject = new GameObject(child.name);
				childObject.transform.parent = go.transform;
			}
			ApplyObject(child, childObject);
		}
	}

	static Component NthComponent(GameObject go, Type type, int index)
	{
		foreach (Component component in go.GetComponents(type))
		{
			if (component == null || component.GetType() != type) continue;
			if (index-- == 0) return component;
		}
		return null;
	}

	static GameObject NthChild(Transform parent, string name, int index)
	{
		foreach (Transform child in parent)
		{
			if (child.gameObject.name != name) continue;
			if (index-- == 0) return child.gameObject;
		}
		return null;
	}
}
