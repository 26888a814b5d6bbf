// Stand-in for the Unity engine (UnityEngine): Application, PlayerPrefs, Resources, TextAsset, Debug
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>The host's folder for persistentDataPath; else env UNITY_PERSISTENT_DATA_PATH; else a temp folder.</summary>
		public static string persistentDataPathOverride;

		public static string persistentDataPath {
			get {
				string p = persistentDataPathOverride ?? Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "unity-persistent");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		/// <summary>Env UNITY_DATA_PATH; else the program's folder.</summary>
		public static string dataPath {
			get {
				string p = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
				return string.IsNullOrEmpty(p) ? AppContext.BaseDirectory.TrimEnd('/', '\\') : p;
			}
		}

		/// <summary>
		/// Settable in this stub so the host can pick a platform, unlike Unity, where platform is
		/// read-only.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		/// <summary>
		/// Always true in this stub, unlike Unity, where it is false in the editor outside Play
		/// mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate { get; set; } = -1;

		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>At the end of the frame every object not kept with DontDestroyOnLoad is destroyed; the name is recorded.</summary>
		public static void LoadLevel(string name) { Host.RequestLevel(name, false); }
		/// <summary>Records the name (and runs Host.Scenes[name] if the host gave one).</summary>
		public static void LoadLevelAdditive(string name) { Host.RequestLevel(name, true); }

		public static void Quit() { Host.QuitRequested = true; }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which opens the URL with the system's browser
		/// or handler.
		/// </summary>
		public static void OpenURL(string url) { }
	}

	/// <summary>Kept in the file PlayerPrefs.txt under persistentDataPath (written by Save).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values {
			get {
				string path = FilePath;
				if (values != null && loadedFrom == path) return values;
				values = new Dictionary<string, object>();
				loadedFrom = path;
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path)) {
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
						var inv = System.Globalization.CultureInfo.InvariantCulture;
						if (p[0] == "i") values[key] = int.Parse(v, inv);
						else if (p[0] == "f") values[key] = float.Parse(v, inv);
						else values[key] = v;
					}
				return values;
			}
		}
		internal static void Forget() { values = null; loadedFrom = null; }

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void Save() {
			StringBuilder sb = new StringBuilder();
			var inv = System.Globalization.CultureInfo.InvariantCulture;
			foreach (KeyValuePair<string, object> kv in Values) {
				string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float f ? f.ToString("R", inv) : Convert.ToString(kv.Value, inv);
				sb.Append(kind).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(v)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}
	}

	/// <summary>Loads from the folder Resources.root (else env UNITY_RESOURCES_PATH): a file "path.ext" becomes a TextAsset.
	/// Null when absent.</summary>
	public static class Resources
	{
		public static string root;

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance) {
			// Only a TextAsset can come back from this stub: asking for any other type gives null,
			// unlike Unity, which also loads prefabs, textures and other assets.
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			string dir = root ?? Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
			if (string.IsNullOrEmpty(dir) || path == null) return null;
			string full = Path.Combine(dir, path);
			string folder = Path.GetDirectoryName(full), file = Path.GetFileName(full);
			if (!Directory.Exists(folder)) return null;
			foreach (string f in Directory.GetFiles(folder))
				if (Path.GetFileNameWithoutExtension(f) == file && !f.EndsWith(".meta"))
					return new TextAsset(File.ReadAllBytes(f)) { name = file };
			return null;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public sealed class TextAsset : Object
	{
		readonly byte[] data;
		internal TextAsset(byte[] data) { this.data = data; }
		public string text {
			get {
				bool bom = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF;
				return bom ? Encoding.UTF8.GetString(data, 3, data.Length - 3) : Encoding.UTF8.GetString(data);
			}
		}
	}

	/// <summary>Every line goes to Host.Log (and to the console when Host.EchoLog is set).</summary>
	public static class Debug
	{
		static void Add(string line) {
			Host.Log.Add(line);
			if (Host.EchoLog) Console.WriteLine(line);
		}
		public static void Log(object message) { Add(Text(message)); }
		public static void LogWarning(object message) { Add("Warning: " + Text(message)); }
		public static void LogError(object message) { Add("Error: " + Text(message)); }
		internal static void LogException(Exception exception) { Add("Exception: " + exception); }

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}
}
