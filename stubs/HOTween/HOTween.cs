// Stand-in for HOTween: the HOTween entry point (To, Kill, Init) and the hidden object whose Update advances every tween.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		private static readonly List<ABSTweenComponent> running = new List<ABSTweenComponent>();
		private static HOTweenRunner runner;

		/// <summary>Nothing to set up here: the runner is created on first use.</summary>
		public static void Init(bool p_permanentInstance, bool p_renameInstanceToCountTweens, bool p_allowOverloading)
		{
		}

		/// <summary>Tweens the named fields or properties of the target to their end values; starts at once.</summary>
		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			Tweener tween = new Tweener(p_target, p_duration, p_parms ?? new TweenParms());
			Add(tween);
			return tween;
		}

		/// <summary>Kills every playing tween and sequence (no OnComplete); returns how many.</summary>
		public static int Kill()
		{
			ABSTweenComponent[] all = running.ToArray();
			running.Clear();
			foreach (ABSTweenComponent component in all)
				component.killed = true;
			return all.Length;
		}

		/// <summary>Kills the tweens of that target and the sequences holding one (no OnComplete); returns how many.</summary>
		public static int Kill(object p_target)
		{
			int count = 0;
			foreach (ABSTweenComponent component in running.ToArray())
			{
				if (component.HasTarget(p_target))
				{
					component.Kill();
					count++;
				}
			}
			return count;
		}

		internal static void Add(ABSTweenComponent component)
		{
			EnsureRunner();
			if (!running.Contains(component))
				running.Add(component);
		}

		internal static void Remove(ABSTweenComponent component)
		{
			running.Remove(component);
		}

		/// <summary>One frame: advances every playing component; finished, killed and orphaned ones leave the list.</summary>
		internal static void Tick(float dt)
		{
			foreach (ABSTweenComponent component in running.ToArray())
			{
				if (component.killed || component.complete)
				{
					running.Remove(component);
					continue;
				}
				if (component.TargetDestroyed())
				{
					component.Kill();
					continue;
				}
				component.Update(dt);
				if (component.killed || component.complete)
					running.Remove(component);
			}
		}

		private static void EnsureRunner()
		{
			if (runner != null)
				return;
			// A runner that existed and was destroyed (e.g. by Host.Reset) takes its tweens with it.
			if (!ReferenceEquals(runner, null))
				Kill();
			GameObject go = new GameObject("HOTween");
			go.hideFlags = HideFlags.HideAndDontSave;
			Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<HOTweenRunner>();
		}
	}

	/// <summary>The hidden component that drives the tweens from the engine's frame loop.</summary>
	internal sealed class HOTweenRunner : MonoBehaviour
	{
		private void Update()
		{
			HOTween.Tick(Time.deltaTime);
		}
	}
}
