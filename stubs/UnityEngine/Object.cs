// Stand-in for the Unity engine (UnityEngine): Object (fake null, Destroy, Instantiate, DontDestroyOnLoad, Find)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int instanceId = ++nextId;
		string objectName = "";
		internal bool destroyed;

		public string name {
			get { return this is Component c && !ReferenceEquals(c.go, null) ? c.go.name : objectName; }
			set { if (this is Component c && !ReferenceEquals(c.go, null)) c.go.name = value; else objectName = value ?? ""; }
		}

		public HideFlags hideFlags { get; set; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b) {
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object o) {
			if (o != null && !(o is Object)) return false;
			return this == (o as Object);
		}
		public override int GetHashCode() { return instanceId; }

		// ---- destruction ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		static void Destroy(Object obj, float t) {
			if (IsNull(obj)) return;
			if (obj is Transform) { Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the GameObject instead."); return; }
			Host.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		static void DestroyImmediate(Object obj, bool allowDestroyingAssets) {
			if (IsNull(obj)) return;
			if (obj is Transform) { Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the GameObject instead."); return; }
			obj.DestroyNow();
		}

		internal virtual void DestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target) {
			if (IsNull(target)) return;
			GameObject go = target as GameObject ?? (target as Component)?.go;
			// Any object, child or root, is marked; Unity applies DontDestroyOnLoad only to root
			// GameObjects and warns on others.
			if (go != null) go.dontDestroyOnLoad = true;
		}

		// ---- finding ----
		public static Object FindObjectOfType(Type type) {
			foreach (Object o in Find(type)) return o;
			return null;
		}
		internal static Object[] FindObjectsOfType(Type type) { return new List<Object>(Find(type)).ToArray(); }
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> list = new List<T>();
			foreach (Object o in Find(typeof(T))) list.Add((T)o);
			return list.ToArray();
		}

		static IEnumerable<Object> Find(Type type) {
			foreach (GameObject go in GameObject.All()) {
				if (!go.activeInHierarchy || go.IsHidden) continue;
				if (type.IsInstanceOfType(go)) { yield return go; continue; }
				foreach (Component c in go.components.ToArray())
					if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- instantiation ----
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Clone(original, position, rotation);
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null); }

		static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject ?? (original as Component)?.go;
			if (srcRoot == null) {
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				Cloner.CopyFields(original, copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance), true);
				copy.objectName = original.objectName + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> made = new List<GameObject>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = Cloner.CloneTree(srcRoot, null, map, made, pairs);
			root.name = srcRoot.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> p in pairs)
				Cloner.CopyFields(p.Key, p.Value, map, false);
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			// the clone enters the scene: Awake/OnEnable for what is active
			foreach (GameObject go in made) go.inScene = true;
			GameObject.Activate(made);
			return original is GameObject ? root : (Object)map[original];
		}

		// copies of Object trees and of their fields (serialized fields as Unity does)
		internal static class Cloner
		{
			internal static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<GameObject> made,
				List<KeyValuePair<Component, Component>> pairs) {
				GameObject go = new GameObject(src.name, false);
				go.tag = src.tag; go.layer = src.layer; go.hideFlags = src.hideFlags;
				go.selfActive = src.selfActive;
				map[src] = go;
				made.Add(go);
				Transform t = go.transform, st = src.transform;
				map[st] = t;
				t.localPositionRaw = st.localPositionRaw; t.localRotationRaw = st.localRotationRaw; t.localScaleRaw = st.localScaleRaw;
				if (parent != null) { t.parentRaw = parent; parent.children.Add(t); }
				foreach (Component c in src.components) {
					if (c is Transform || c.destroyed) continue;
					Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
					cc.go = go;
					if (c is Behaviour b) ((Behaviour)cc).enabledRaw = b.enabledRaw;
					go.components.Add(cc);
					map[c] = cc;
					pairs.Add(new KeyValuePair<Component, Component>(c, cc));
				}
				foreach (Transform child in st.children.ToArray())
					if (!child.go.destroyed) CloneTree(child.go, t, map, made, pairs);
				return go;
			}

			// allFields: the stand-ins' own state (every field); else Unity's serialized fields only
			internal static void CopyFields(object src, object dst, Dictionary<object, object> map, bool allFields) {
				if (src == null) return;
				for (Type type = src.GetType(); type != null && type != typeof(Object) && type != typeof(object); type = type.BaseType) {
					if (type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour) || type == typeof(Transform)) continue;
					bool all = allFields || type.Assembly == typeof(Object).Assembly;
					foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (f.IsInitOnly || f.IsNotSerialized) continue;
						// Only public fields are copied here; Unity also copies private fields
						// marked with SerializeField, which this stub leaves at the value the new
						// instance was constructed with.
						if (!all && !f.IsPublic) continue;
						if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
						object v = f.GetValue(src);
						bool ok;
						object cv = CopyValue(v, map, all, 0, out ok);
						if (ok) f.SetValue(dst, cv);
					}
				}
			}

			static object CopyValue(object v, Dictionary<object, object> map, bool all, int depth, out bool ok) {
				ok = true;
				// A null field stays null in the copy; Unity's serializer fills a null field of a
				// plain serializable class with a new instance.
				if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
				if (v is Object uo) return map.TryGetValue(uo, out object m) ? m : uo;
				Type t = v.GetType();
				if (t.IsValueType) return v;
				if (depth > 8) return v;
				// A reference met before maps to its existing copy, so an object shared between
				// fields stays shared in the clone; Unity's serializer gives each field its own
				// copy of a plain serializable class instead.
				if (map.TryGetValue(v, out object done)) return done;
				if (v is Array arr) {
					Array na = Array.CreateInstance(t.GetElementType(), arr.Length);
					map[v] = na;
					for (int i = 0; i < arr.Length; i++) { bool k; object e = CopyValue(arr.GetValue(i), map, all, depth + 1, out k); na.SetValue(k ? e : null, i); }
					return na;
				}
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
					IList nl = (IList)Activator.CreateInstance(t);
					map[v] = nl;
					foreach (object e in (IList)v) { bool k; object ce = CopyValue(e, map, all, depth + 1, out k); nl.Add(k ? ce : null); }
					return nl;
				}
				if (typeof(Delegate).IsAssignableFrom(t)) { ok = false; return null; }
				if (v is IDictionary dict && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>)) {
					if (!all) { ok = false; return null; }
					IDictionary nd = (IDictionary)Activator.CreateInstance(t);
					map[v] = nd;
					foreach (DictionaryEntry e in dict) { bool k; object ce = CopyValue(e.Value, map, all, depth + 1, out k); nd[e.Key] = k ? ce : null; }
					return nd;
				}
				if (t.IsSerializable && !(v is IDictionary) && !(v is Type)) {
					object nv;
					try { nv = Activator.CreateInstance(t, true); } catch { nv = RuntimeHelpers_GetUninitialized(t); }
					map[v] = nv;
					CopyFields(v, nv, map, all);
					return nv;
				}
				if (all) return v;
				ok = false;
				return null;
			}

			static object RuntimeHelpers_GetUninitialized(Type t) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
		}
	}
}
