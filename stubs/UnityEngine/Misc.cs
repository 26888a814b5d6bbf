// Stand-in for the Unity engine (UnityEngine): screen, input, device, camera, rendering and other plain-state types
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static float dpi { get; set; } = 96f;
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
		public static Resolution[] resolutions {
			get {
				return new[] { new Resolution { width = 1280, height = 720, refreshRate = 60 },
					new Resolution { width = 1920, height = 1080, refreshRate = 60 } };
			}
		}
		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width; Screen.height = height; fullScreen = fullscreen;
		}
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
	}

	/// <summary>Nothing is pressed; the host may set mousePosition.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static bool multiTouchEnabled { get; set; }
		public static bool anyKey { get { return false; } }
		public static bool anyKeyDown { get { return false; } }
		public static string inputString { get { return ""; } }
		public static Vector3 acceleration { get { return Vector3.zero; } }
		public static Touch GetTouch(int index) { return default(Touch); }
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKey(string name) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyDown(string name) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetKeyUp(string name) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static bool GetButtonUp(string buttonName) { return false; }
		public static float GetAxis(string axisName) { return 0f; }
		public static float GetAxisRaw(string axisName) { return 0f; }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return 8192; } }
		public static int graphicsMemorySize { get { return 1024; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string deviceUniqueIdentifier { get { return "0"; } }
		public static bool supportsImageEffects { get { return true; } }
		public static bool supportsRenderTextures { get { return true; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
		public static int antiAliasing { get; set; }
		static int level;
		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
	}

	/// <summary>No physics here: rays hit nothing.</summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction) { return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default(RaycastHit); return false; }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
	}

	/// <summary>There is no Java here: every call throws, as on a platform without Android (callers catch).</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { throw NoJava(); }
		internal AndroidJavaObject() { }
		internal static Exception NoJava() { return new InvalidOperationException("AndroidJavaObject: Java is not available on this platform"); }
		public T Call<T>(string methodName, params object[] args) { throw NoJava(); }
		public void Call(string methodName, params object[] args) { throw NoJava(); }
		public T CallStatic<T>(string methodName, params object[] args) { throw NoJava(); }
		public void CallStatic(string methodName, params object[] args) { throw NoJava(); }
		public T Get<T>(string fieldName) { throw NoJava(); }
		public T GetStatic<T>(string fieldName) { throw NoJava(); }
		public void Dispose() { }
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
					if (first == null) first = c;
				}
				return first;
			}
		}
		public static Camera current { get { return null; } }
		public static Camera[] allCameras { get { return Array.FindAll(FindObjectsOfType<Camera>(), c => c.enabled); } }
		public static int allCamerasCount { get { return allCameras.Length; } }

		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; }
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture { get; set; }
		public Rect pixelRect {
			get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}
		public int pixelWidth { get { return (int)(rect.width * Screen.width); } }
		public int pixelHeight { get { return (int)(rect.height * Screen.height); } }
		public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }
		public void Render() { }

		float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Math.PI / 360.0); }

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
		public Vector3 ScreenToViewportPoint(Vector3 s) {
			Rect p = pixelRect;
			return new Vector3(p.width == 0f ? 0f : (s.x - p.x) / p.width, p.height == 0f ? 0f : (s.y - p.y) / p.height, s.z);
		}
		public Vector3 ViewportToScreenPoint(Vector3 v) {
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
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } set { if (shared.Length > 0) shared[0] = value; else shared = new[] { value }; } }
		public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = value ?? new Material[0]; } }
		public Material material {
			get {
				Material m = sharedMaterial;
				if (m == null || !m.instanced) { m = m != null ? new Material(m) : new Material((Shader)null); m.instanced = true; sharedMaterial = m; }
				return m;
			}
			set { sharedMaterial = value; }
		}
		public Material[] materials { get { if (shared.Length == 0) { Material m = material; } return sharedMaterials; } set { sharedMaterials = value; } }
	}

	public class MeshRenderer : Renderer { }

	public sealed class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		internal bool instanced;
		int queue = -1;

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) {
			shader = source.shader; queue = source.queue; name = source.name;
			foreach (KeyValuePair<string, object> kv in source.props) props[kv.Key] = kv.Value;
		}
		public Shader shader { get; set; }
		public int renderQueue { get { return queue >= 0 ? queue : 2000; } set { queue = value; } }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = new Vector2(1f, 1f);

		T Get<T>(string n) { return props.TryGetValue(n, out object v) && v is T t ? t : default(T); }
		public bool HasProperty(string propertyName) { return props.ContainsKey(propertyName); }
		public void SetFloat(string propertyName, float value) { props[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get<float>(propertyName); }
		public void SetInt(string propertyName, int value) { props[propertyName] = (float)value; }
		public int GetInt(string propertyName) { return (int)Get<float>(propertyName); }
		public void SetVector(string propertyName, Vector4 vector) { props[propertyName] = vector; }
		public Vector4 GetVector(string propertyName) { return Get<Vector4>(propertyName); }
		public void SetColor(string propertyName, Color color) { props[propertyName] = color; }
		public Color GetColor(string propertyName) { return props.TryGetValue(propertyName, out object v) && v is Color c ? c : new Color(1f, 1f, 1f, 1f); }
		public void SetTexture(string propertyName, Texture texture) { props[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName); }
		public void CopyPropertiesFromMaterial(Material mat) { foreach (KeyValuePair<string, object> kv in mat.props) props[kv.Key] = kv.Value; }
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
		public bool isSupported { get { return true; } }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[Math.Max(0, width * height)]; }
		public Color GetPixel(int x, int y) { return InRange(x, y) ? pixels[y * width + x] : default(Color); }
		public void SetPixel(int x, int y, Color color) { if (InRange(x, y)) pixels[y * width + x] = color; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { if (colors != null && colors.Length == pixels.Length) pixels = (Color[])colors.Clone(); }
		public void Apply() { }
		bool InRange(int x, int y) { return x >= 0 && y >= 0 && x < width && y < height; }
	}

	public sealed class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
		public int depth { get; set; }
		public static RenderTexture active { get; set; }
		public bool Create() { return true; }
		public void Release() { }
		public bool IsCreated() { return true; }
		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public sealed class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		Bounds box;
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = value ?? new Vector3[0]; RecalculateBounds(); } }
		public int vertexCount { get { return verts.Length; } }
		public int[] triangles { get; set; } = new int[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public Bounds bounds { get { return box; } set { box = value; } }
		public void RecalculateBounds() {
			if (verts.Length == 0) { box = new Bounds(Vector3.zero, Vector3.zero); return; }
			Bounds b = new Bounds(verts[0], Vector3.zero);
			foreach (Vector3 v in verts) b.Encapsulate(v);
			box = b;
		}
		public void RecalculateNormals() { }
		public void MarkDynamic() { }
		public void Clear() { verts = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; normals = new Vector3[0]; colors = new Color[0]; colors32 = new Color32[0]; box = default(Bounds); }
	}

	public sealed class MeshFilter : Component
	{
		Mesh shared;
		public Mesh sharedMesh { get { return shared; } set { shared = value; } }
		public Mesh mesh { get { if (shared == null) shared = new Mesh(); return shared; } set { shared = value; } }
	}

	// ---- physics: plain state ----
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }
	}

	// ---- animation and particles: plain state ----
	public sealed class Animation : Behaviour
	{
		readonly List<string> queue = new List<string>();
		public bool playAutomatically { get; set; } = true;
		public bool isPlaying { get { return queue.Count > 0; } }
		public bool IsPlaying(string name) { return queue.Count > 0 && queue[0] == name; }
		public AnimationState this[string name] { get { return new AnimationState { name = name }; } }
		public bool Play() { return true; }
		public bool Play(string animation) { queue.Clear(); queue.Add(animation); return true; }
		public void CrossFade(string animation) { Play(animation); }
		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }
		public AnimationState PlayQueued(string animation, QueueMode queue) {
			if (queue == QueueMode.PlayNow) this.queue.Clear();
			this.queue.Add(animation);
			return new AnimationState { name = animation };
		}
		public void Stop() { queue.Clear(); }
		public void Stop(string name) { queue.RemoveAll(n => n == name); }
	}

	public sealed class AnimationState
	{
		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float normalizedTime { get; set; }
		public float length { get; set; }
		public bool enabled { get; set; } = true;
		public float weight { get; set; } = 1f;
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool isPaused { get; private set; }
		public bool isStopped { get { return !isPlaying && !isPaused; } }
		public float duration { get; set; } = 5f;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public bool enableEmission { get; set; } = true;
		public Color startColor { get; set; } = new Color(1f, 1f, 1f, 1f);
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startDelay { get; set; }
		public float emissionRate { get; set; } = 10f;
		public float playbackSpeed { get; set; } = 1f;
		public int particleCount { get { return 0; } }
		public float time { get; set; }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { Each(withChildren, p => { p.isPlaying = true; p.isPaused = false; }); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { Each(withChildren, p => { p.isPlaying = false; p.isPaused = false; }); }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { Each(withChildren, p => { if (p.isPlaying) { p.isPlaying = false; p.isPaused = true; } }); }
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { Each(withChildren, p => p.time = 0f); }
		public bool IsAlive() { return isPlaying; }
		public bool IsAlive(bool withChildren) { return isPlaying; }
		public void Emit(int count) { }
		public void Simulate(float t) { time += t; }

		void Each(bool withChildren, Action<ParticleSystem> act) {
			if (!withChildren) { act(this); return; }
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) act(p);
		}
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	// ---- attributes ----
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
		public AddComponentMenu(string menuName, int order) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public readonly string tooltip;
		public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
	}
}

namespace UnityEngine.UI
{
	// Unity's UI namespace: named by a `using` in the scripts, nothing of it is used
	internal static class Namespace { }
}
