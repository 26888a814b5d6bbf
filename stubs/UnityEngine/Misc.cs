// Stand-in for the Unity engine (UnityEngine): screen, input, device, camera, rendering and other plain-state types
using System;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static float dpi { get; set; } = 96f;
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
		/// <summary>
		/// A fixed pair of sizes, whatever the display; Unity lists the modes the monitor supports.
		/// </summary>
		public static Resolution[] resolutions {
			get {
				return new[] { new Resolution { width = 1280, height = 720 },
					new Resolution { width = 1920, height = 1080 } };
			}
		}
		/// <summary>
		/// Takes effect at once here; Unity switches resolution only when the current frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width; Screen.height = height; fullScreen = fullscreen;
		}
	}

	/// <summary>Nothing is pressed; the host may set mousePosition.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { return default(Touch); }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return 8192; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		internal const int SystemSetting = -2;
	}

	public static class Cursor
	{
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
	}

	/// <summary>No physics here: rays hit nothing.</summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
	}

	public static class Graphics
	{
		/// <summary>
		/// Nothing is copied; Unity draws source into dest, through mat when one is given.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	/// <summary>There is no Java here: every call throws, as on a platform without Android (callers catch).</summary>
	public class AndroidJavaObject
	{
		internal AndroidJavaObject() { }
		internal static Exception NoJava() { return new InvalidOperationException("AndroidJavaObject: Java is not available on this platform"); }
		public T Call<T>(string methodName, params object[] args) { throw NoJava(); }
		public T CallStatic<T>(string methodName, params object[] args) { throw NoJava(); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { throw NoJava(); }
	}

	// ---- camera ----
	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				Camera first = null;
				foreach (Camera c in FindObjectsOfType<Camera>()) {
					if (!c.enabled) continue;
					if (c.CompareTag("MainCamera")) return c;
					// Without a MainCamera tag this falls back to the first enabled camera;
					// Unity's Camera.main gives null then.
					if (first == null) first = c;
				}
				return first;
			}
		}
		public static Camera[] allCameras { get { return Array.FindAll(FindObjectsOfType<Camera>(), c => c.enabled); } }

		public float orthographicSize { get; set; } = 5f;
		float fieldOfView { get; } = 60f;
		public Color backgroundColor { get; set; }
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		Rect pixelRect {
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}
		public int pixelWidth { get { return (int)(rect.width * Screen.width); } }
		public int pixelHeight { get { return (int)(rect.height * Screen.height); } }
		float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }

		/// <summary>
		/// Always perspective with a 60-degree field of view; orthographicSize is ignored, unlike
		/// on an orthographic Unity camera.
		/// </summary>
		float HalfHeight(float z) { return z * (float)Math.Tan(fieldOfView * Math.PI / 360.0); }

		public Vector3 ViewportToWorldPoint(Vector3 v) {
			float hh = HalfHeight(v.z), hw = hh * aspect;
			Vector3 local = new Vector3((v.x * 2f - 1f) * hw, (v.y * 2f - 1f) * hh, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToViewportPoint(Vector3 w) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float hh = HalfHeight(local.z), hw = hh * aspect;
			if (hh == 0f || hw == 0f) return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3((local.x / hw + 1f) / 2f, (local.y / hh + 1f) / 2f, local.z);
		}
		Vector3 ScreenToViewportPoint(Vector3 s) {
			Rect p = pixelRect;
			return new Vector3(p.width == 0f ? 0f : (s.x - p.x) / p.width, p.height == 0f ? 0f : (s.y - p.y) / p.height, s.z);
		}
		Vector3 ViewportToScreenPoint(Vector3 v) {
			Rect p = pixelRect;
			return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
	}

	// ---- rendering: plain state ----
	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		public bool enabled { get; set; } = true;
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } set { if (shared.Length > 0) shared[0] = value; else shared = new[] { value }; } }
		public Material material {
			get {
				Material m = sharedMaterial;
				// The copy keeps the source's name; Unity's copy gets " (Instance)" added to it.
				if (m == null || !m.instanced) { m = m != null ? new Material(m) : new Material((Shader)null); m.instanced = true; sharedMaterial = m; }
				return m;
			}
			set { sharedMaterial = value; }
		}
	}

	internal class MeshRenderer : Renderer { }

	public sealed class SpriteRenderer : Renderer { }

	public class Material : Object
	{
		internal bool instanced;
		int queue = -1;

		public Material(Shader shader) { name = shader != null ? shader.name : ""; }
		internal Material(Material source) {
			queue = source.queue; name = source.name;
		}
		/// <summary>
		/// Unset, this reports 2000 for any shader; Unity reports the shader's own queue.
		/// </summary>
		public int renderQueue { get { return queue >= 0 ? queue : 2000; } set { queue = value; } }

		public void SetFloat(string propertyName, float value) { }
		public void SetVector(string propertyName, Vector4 vector) { }
	}

	public sealed class Shader : Object { }

	public class Texture : Object { }

	public sealed class Texture2D : Texture { }

	public sealed class RenderTexture : Texture { }

	public sealed class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		Bounds box;
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = value ?? new Vector3[0]; RecalculateBounds(); } }
		public Color32[] colors32 { get; set; } = new Color32[0];
		public Bounds bounds { get { return box; } set { box = value; } }
		void RecalculateBounds() {
			if (verts.Length == 0) { box = new Bounds(Vector3.zero, Vector3.zero); return; }
			Bounds b = new Bounds(verts[0], Vector3.zero);
			foreach (Vector3 v in verts) b.Encapsulate(v);
			box = b;
		}
	}

	public sealed class MeshFilter : Component
	{
		Mesh shared;
		/// <summary>
		/// The same mesh comes back every time; Unity's mesh getter copies a shared mesh on first
		/// use.
		/// </summary>
		public Mesh mesh { get { if (shared == null) shared = new Mesh(); return shared; } set { shared = value; } }
	}

	// ---- physics: plain state ----
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component { }

	// ---- animation and particles: plain state ----
	public sealed class Animation : Behaviour
	{
		/// <summary>
		/// Nothing plays; the returned state is empty.
		/// </summary>
		public AnimationState PlayQueued(string animation, QueueMode queue) {
			return new AnimationState();
		}
		public void Stop(string name) { }
	}

	public sealed class AnimationState { }

	public sealed class ParticleSystem : Component
	{
		/// <summary>
		/// Stays true until Stop, even for a non-looping system past its duration; Unity ends such
		/// play on its own.
		/// </summary>
		public bool isPlaying { get; private set; }
		public float duration { get; set; } = 5f;
		public bool loop { get; set; } = true;
		public Color startColor { get; set; } = new Color(1f, 1f, 1f, 1f);

		public void Play() { Play(true); }
		public void Play(bool withChildren) { Each(withChildren, p => { p.isPlaying = true; }); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { Each(withChildren, p => { p.isPlaying = false; }); }
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { }

		void Each(bool withChildren, Action<ParticleSystem> act) {
			if (!withChildren) { act(this); return; }
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) act(p);
		}
	}

	public class ScriptableObject : Object
	{
		static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	// ---- attributes ----
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI
{
	// Unity's UI namespace: named by a `using` in the scripts, nothing of it is used
	internal static class Namespace { }
}
