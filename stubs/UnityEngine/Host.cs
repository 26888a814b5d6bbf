// Stand-in for the Unity engine (UnityEngine): the host's frame loop (Host) and the clock it drives (Time)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Every level asked for by Application.LoadLevel/LoadLevelAdditive, in order.</summary>
		public static readonly List<string> LevelsLoaded = new List<string>();
		/// <summary>Every Debug.Log/LogWarning/LogError/LogException line.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Also print the log lines to the console.</summary>
		public static bool EchoLog;
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;
		/// <summary>Code that builds a level: run when Application.LoadLevel(Additive) of that name takes effect.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		internal class Invocation { internal MonoBehaviour owner; internal string name; internal float due, rate; }

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly List<KeyValuePair<string, bool>> pendingLevels = new List<KeyValuePair<string, bool>>();

		internal static void Register(MonoBehaviour mb) { behaviours.Add(mb); pendingStart.Add(mb); }
		internal static void RequestLevel(string name, bool additive) {
			LevelsLoaded.Add(name);
			pendingLevels.Add(new KeyValuePair<string, bool>(name, additive));
		}

		/// <summary>Takes a GameObject tree out of the scene, as a prefab asset: its scripts get no messages (add them after
		/// this call, children parented first), finds skip it, LoadLevel keeps it; Instantiate makes live copies.</summary>
		public static GameObject MakePrefab(GameObject root) {
			root.transform.parent = null;
			root.inScene = false;
			root.SyncTree();
			return root;
		}

		/// <summary>One frame: pending Start, FixedUpdate, Update, Invokes, coroutines, LateUpdate,
		/// destroys and level loads. Time advances by deltaTime first.</summary>
		public static void Frame(float deltaTime = 1f / 60f) {
			Time.Advance(deltaTime);
			RunStarts();
			Each("FixedUpdate");
			Each("Update");
			RunInvokes();
			foreach (Coroutine c in coroutines.ToArray()) if (c.Ready) c.Step();
			coroutines.RemoveAll(c => c.done);
			Each("LateUpdate");
			coroutines.RemoveAll(c => c.done);
			EndOfFrame();
		}

		/// <summary>Frames of 1/60 s for that long.</summary>
		public static void Run(float seconds) {
			int frames = (int)Math.Ceiling(seconds * 60f - 1e-3);
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>Frames of 1/60 s until done() is true (true) or maxSeconds have passed (false).</summary>
		public static bool RunUntil(Func<bool> done, float maxSeconds) {
			int frames = (int)Math.Ceiling(maxSeconds * 60f - 1e-3);
			for (int i = 0; i < frames; i++) {
				if (done()) return true;
				Frame();
			}
			return done();
		}

		/// <summary>Destroys every object (DontDestroyOnLoad ones too), clears levels, log and time: for tests.</summary>
		public static void Reset() {
			foreach (GameObject go in new List<GameObject>(GameObject.All()))
				if (go.transform.parentRaw == null) go.DestroyNow();
			GameObject.Compact();
			behaviours.Clear(); pendingStart.Clear(); invokes.Clear(); coroutines.Clear();
			pendingDestroys.Clear(); pendingLevels.Clear();
			LevelsLoaded.Clear(); Log.Clear(); Scenes.Clear();
			Input.mousePosition = Vector3.zero;
			QuitRequested = false;
			Time.Reset();
			Application.loadedLevelName = "";
			PlayerPrefs.Forget();
		}

		static void RunStarts() {
			for (int pass = 0; pass < 10 && pendingStart.Count > 0; pass++) {
				List<MonoBehaviour> now = pendingStart.FindAll(mb => !mb.destroyed && mb.isActiveAndEnabled);
				pendingStart.RemoveAll(mb => mb.destroyed || mb.isActiveAndEnabled);
				if (now.Count == 0) break;
				foreach (MonoBehaviour mb in now) {
					if (mb.destroyed || mb.started) continue;
					mb.started = true;
					Messages.Call(mb, "Start");
				}
			}
		}

		static void Each(string message) {
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Messages.Call(mb, message);
		}

		static void RunInvokes() {
			List<Invocation> due = invokes.FindAll(i => i.due <= Time.time);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Invocation inv in due) {
				if (!invokes.Contains(inv)) continue;
				if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
				if (inv.rate > 0f) inv.due += inv.rate; else invokes.Remove(inv);
				if (!Messages.Call(inv.owner, inv.name))
					Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.name + " couldn't be called.");
			}
		}

		static void EndOfFrame() {
			List<KeyValuePair<Object, float>> now = pendingDestroys.FindAll(d => d.Value <= Time.time);
			pendingDestroys.RemoveAll(d => d.Value <= Time.time);
			foreach (KeyValuePair<Object, float> d in now) if (d.Key) d.Key.DestroyNow();

			List<KeyValuePair<string, bool>> levels = new List<KeyValuePair<string, bool>>(pendingLevels);
			pendingLevels.Clear();
			foreach (KeyValuePair<string, bool> level in levels) {
				if (!level.Value) {
					foreach (GameObject go in new List<GameObject>(GameObject.All()))
						if (go.transform.parentRaw == null && go.inScene && !go.dontDestroyOnLoad && !go.IsHidden && !go.destroyed)
							go.DestroyNow();
					Application.loadedLevelName = level.Key;
				}
				if (Scenes.TryGetValue(level.Key, out Action build)) {
					try { build(); } catch (Exception e) { Debug.LogException(e); }
				}
			}

			behaviours.RemoveAll(b => b.destroyed);
			GameObject.Compact();
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		internal static int frameCount { get; private set; }

		internal static void Advance(float dt) {
			frameCount++;
			deltaTime = dt;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
		internal static void Reset() {
			time = deltaTime = realtimeSinceStartup = 0f;
			frameCount = 0;
		}
	}
}
