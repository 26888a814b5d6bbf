// Stand-in for the Unity engine (UnityEngine): Component and Behaviour
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string tag) { return go.tag == tag; }

		public Collider collider { get { return go.collider; } }
		public Renderer renderer { get { return go.renderer; } }
		public Camera camera { get { return go.camera; } }
		public Animation animation { get { return go.animation; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return go.GetComponents(type); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>() { return go.GetComponentsInParent<T>(); }
		public T[] GetComponentsInParent<T>(bool includeInactive) { return go.GetComponentsInParent<T>(includeInactive); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { go.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object parameter) { go.BroadcastMessage(methodName, parameter); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { go.BroadcastMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { go.BroadcastMessage(methodName, parameter, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			go.SendMessageUpwards(methodName, value, options);
		}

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
		public bool isActiveAndEnabled { get { return enabledRaw && go != null && go.activeInHierarchy; } }
	}
}
