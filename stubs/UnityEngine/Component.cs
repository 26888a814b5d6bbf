// Stand-in for the Unity engine (UnityEngine): Component and Behaviour

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.transform; } }
		/// <summary>
		/// Any string is compared here; Unity reports an error for a tag that is not defined in its
		/// tag list.
		/// </summary>
		internal bool CompareTag(string tag) { return go.tag == tag; }

		public Collider collider { get { return go.collider; } }
		public Renderer renderer { get { return go.renderer; } }
		public Camera camera { get { return go.camera; } }
		public Animation animation { get { return go.animation; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		internal T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }

		internal override void DestroyNow() {
			destroyed = true;
			go?.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledRaw = true;

		public bool enabled {
			get { return enabledRaw; }
			set { if (enabledRaw == value) return; enabledRaw = value; if (this is MonoBehaviour mb) mb.SyncState(); }
		}
		internal bool isActiveAndEnabled { get { return enabledRaw && go != null && go.activeInHierarchy; } }
	}
}
