// Stand-in for the Unity engine (UnityEngine): MonoBehaviour (messages by name, Invoke, coroutines) and yield instructions
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableCalled;

		// Awake/OnEnable/OnDisable as the object's active state and `enabled` say
		internal void SyncState() {
			if (go == null || destroyed) return;
			if (go.activeInHierarchy) {
				if (!awoken) {
					awoken = true;
					Host.Register(this);
					Messages.Call(this, "Awake");
					if (destroyed || !go.activeInHierarchy) return;
				}
				if (enabledRaw && !enableCalled) { enableCalled = true; Messages.Call(this, "OnEnable"); }
				else if (!enabledRaw && enableCalled) { enableCalled = false; Messages.Call(this, "OnDisable"); }
			} else {
				if (enableCalled) { enableCalled = false; Messages.Call(this, "OnDisable"); }
				Host.coroutines.RemoveAll(c => ReferenceEquals(c.owner, this));
			}
		}

		internal override void DestroyNow() {
			if (destroyed) return;
			if (enableCalled) { enableCalled = false; Messages.Call(this, "OnDisable"); }
			if (awoken) Messages.Call(this, "OnDestroy");
			base.DestroyNow();
			CancelInvoke();
			StopAllCoroutines();
		}

		// ---- Invoke ----
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		/// <summary>
		/// Private here, while Unity exposes InvokeRepeating publicly; in this stub it is reached
		/// only through Invoke, with a rate of -1.
		/// </summary>
		void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.invokes.Add(new Host.Invocation { owner = this, name = methodName, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke() { Host.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.name == methodName); }

		// ---- coroutines ----
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (routine == null) throw new NullReferenceException("routine is null");
			if (go == null || !go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + this.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this };
			c.stack.Push(routine);
			Host.coroutines.Add(c);
			c.Step();
			return c;
		}
		/// <summary>
		/// Private here, while Unity's StopAllCoroutines is public; in this stub only DestroyNow
		/// calls it.
		/// </summary>
		void StopAllCoroutines() { Stop(c => true); }
		void Stop(Predicate<Coroutine> which) {
			foreach (Coroutine c in Host.coroutines.FindAll(c => ReferenceEquals(c.owner, this) && which(c))) c.done = true;
			Host.coroutines.RemoveAll(c => c.done);
		}
	}

	// finds and calls methods by name as Unity's messages do (public or private, declared anywhere up the class chain)
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int argc) {
			var key = (type, name, argc);
			if (cache.TryGetValue(key, out MethodInfo found)) return found;
			MethodInfo m = null;
			for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == argc && !mi.ContainsGenericParameters) { m = mi; break; }
			cache[key] = m;
			return m;
		}

		// calls a parameterless message; a message written as a coroutine (IEnumerator) is started as one
		internal static bool Call(MonoBehaviour mb, string name) {
			MethodInfo m = Find(mb.GetType(), name, 0);
			if (m == null) return false;
			Invoke(mb, m, null);
			return true;
		}

		internal static bool Send(MonoBehaviour mb, string name, object value) {
			MethodInfo m1 = Find(mb.GetType(), name, 1), m0 = Find(mb.GetType(), name, 0);
			if (m1 != null && (value != null || m0 == null)) {
				Type pt = m1.GetParameters()[0].ParameterType;
				if (value == null ? !pt.IsValueType : pt.IsInstanceOfType(value)) { Invoke(mb, m1, new[] { value }); return true; }
				if (m0 == null) { Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": wrong parameter type"); return true; }
			}
			if (m0 == null) return false;
			Invoke(mb, m0, null);
			return true;
		}

		static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args) {
			object r;
			try { r = m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return; }
			if (r is IEnumerator routine && !mb.destroyed && mb.go != null && mb.go.activeInHierarchy) mb.StartCoroutine(routine);
		}
	}

	public class YieldInstruction { }

	public class AsyncOperation : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal Coroutine waitOn;
		internal int yieldedFrame;

		internal Coroutine() { }

		// ready to go on in the normal (after Update) phase of this frame
		internal bool Ready {
			get {
				if (done) return false;
				if (waitOn != null) return waitOn.done;
				return Time.frameCount > yieldedFrame;
			}
		}

		// a routine that waits for this one goes on at once
		void Finish() {
			done = true;
			foreach (Coroutine c in Host.coroutines.ToArray())
				if (ReferenceEquals(c.waitOn, this) && !c.done) c.Step();
		}

		// runs the routine up to its next yield
		internal void Step() {
			waitOn = null;
			while (!done) {
				if (owner.destroyed) { done = true; break; }
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); done = true; break; }
				if (!more) {
					stack.Pop();
					if (stack.Count == 0) Finish();
					continue;
				}
				object y = top.Current;
				yieldedFrame = Time.frameCount;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				if (y is Coroutine c) { if (!c.done) waitOn = c; else continue; }
				// Null and any other yielded value, an AsyncOperation included, resume on a later
				// frame; Unity instead holds a routine that yields an AsyncOperation until that
				// operation is done.
				return;
			}
		}
	}
}
