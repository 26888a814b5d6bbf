// Stand-in for the Unity engine (UnityEngine): GameObject (components, active state, tags, messages, finding)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		static readonly List<GameObject> registry = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;
		internal bool inScene;            // false for prefabs (assets) and while a clone is being built
		internal bool dontDestroyOnLoad;
		readonly Transform trans;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			trans = new Transform();
			trans.go = this;
			components.Add(trans);
			registry.Add(this);
		}

		internal static IEnumerable<GameObject> All() {
			for (int i = 0; i < registry.Count; i++) if (!registry[i].destroyed) yield return registry[i];
		}
		internal static void Compact() { registry.RemoveAll(g => g.destroyed); }

		internal bool IsHidden { get { return hideFlags != 0 && (hideFlags & HideFlags.HideAndDontSave) == HideFlags.HideAndDontSave; } }

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string can be set as the tag here; Unity rejects a tag that is not defined in its
		/// tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// No range check here; Unity accepts only layers 0 to 31 and reports an error for others.
		/// </summary>
		public int layer { get; set; }

		// ---- active state ----
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy {
			get { return inScene && !destroyed && selfActive && (trans.parentRaw == null || trans.parentRaw.go.activeInHierarchy); }
		}
		// active by its own and its parents' flags, also inside a prefab
		internal bool activeInTree { get { return selfActive && (trans.parentRaw == null || trans.parentRaw.go.activeInTree); } }

		public void SetActive(bool value) {
			if (selfActive == value) return;
			selfActive = value;
			SyncTree();
		}

		// brings the components of this object and its children in line with the active state
		internal void SyncTree() {
			Sync();
			foreach (Transform child in trans.children.ToArray())
				if (!child.go.destroyed) child.go.SyncTree();
		}
		internal void Sync() {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && mb.go == this) mb.SyncState();
		}
		internal static void Activate(List<GameObject> list) {
			foreach (GameObject go in list) if (!go.destroyed) go.Sync();
		}

		// ---- components ----
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) {
			if (componentType == typeof(Transform)) return trans;
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour mb) mb.SyncState();
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() { return Collect<T>(false, false, true).ToArray(); }
		internal Component[] GetComponents(Type type) {
			return components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		internal T GetComponentInChildren<T>(bool includeInactive) {
			List<T> l = Collect<T>(true, includeInactive, false);
			return l.Count > 0 ? l[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return Collect<T>(true, false, true).ToArray(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(true, includeInactive, true).ToArray(); }

		List<T> Collect<T>(bool children, bool includeInactive, bool all) {
			List<T> list = new List<T>();
			CollectInto(list, children, includeInactive, all);
			return list;
		}
		void CollectInto<T>(List<T> list, bool children, bool includeInactive, bool all) {
			if (children && !includeInactive && !activeInTree) return;
			foreach (Component c in components)
				if (c is T t && !c.destroyed) { list.Add(t); if (!all) return; }
			if (!children) return;
			foreach (Transform child in trans.children) {
				if (child.go.destroyed) continue;
				child.go.CollectInto(list, true, includeInactive, all);
				if (!all && list.Count > 0) return;
			}
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		internal Camera camera { get { return GetComponent<Camera>(); } }
		internal Animation animation { get { return GetComponent<Animation>(); } }

		// ---- messages ----
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Deliver(string methodName, object value) {
			if (!activeInHierarchy) return false;
			bool got = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) got |= Messages.Send(mb, methodName, value);
			return got;
		}

		// ---- finding (the newest active object first, so a level loaded again finds its own) ----
		public static GameObject FindGameObjectWithTag(string tag) {
			// A tag that is not defined finds nothing here and gives null; Unity throws for it.
			for (int i = registry.Count - 1; i >= 0; i--) if (registry[i].activeInHierarchy && registry[i].tag == tag) return registry[i];
			return null;
		}

		// ---- destruction ----
		internal override void DestroyNow() {
			if (destroyed) return;
			foreach (Component c in components.ToArray())
				if (!(c is Transform)) c.DestroyNow();
			foreach (Transform child in trans.children.ToArray()) child.go.DestroyNow();
			if (trans.parentRaw != null) trans.parentRaw.children.Remove(trans);
			trans.parentRaw = null;
			trans.destroyed = true;
			destroyed = true;
		}
	}
}
