// Stand-in for HOTween: Sequence, a timeline of tweens, intervals and callbacks that plays after Play().
using System;
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public class Sequence : ABSTweenComponent
	{
		private sealed class Item
		{
			internal float start;
			internal Tweener tween;
			internal TweenDelegate.TweenCallback callback;
		}

		private readonly List<Item> items = new List<Item>();
		private float duration;
		private int loop;
		private float local;

		public Sequence() : this(new SequenceParms())
		{
		}

		public Sequence(SequenceParms p_parms)
		{
			loops = p_parms.loops;
			yoyo = p_parms.yoyo;
			onComplete = p_parms.onComplete;
		}

		/// <summary>Puts a tween at the end of the timeline; it no longer plays on its own. Returns the new length.</summary>
		public float Append(IHOTweenComponent p_twMember)
		{
			Tweener tween = p_twMember as Tweener;
			if (tween == null)
				throw new NotSupportedException("HOTween stand-in: only Tweeners can be appended to a Sequence");
			HOTween.Remove(tween);
			tween.inSequence = true;
			items.Add(new Item { start = duration, tween = tween });
			duration += tween.FullDuration;
			return duration;
		}

		public float AppendInterval(float p_duration)
		{
			duration += Math.Max(0f, p_duration);
			return duration;
		}

		public float AppendCallback(TweenDelegate.TweenCallback p_callback)
		{
			items.Add(new Item { start = duration, callback = p_callback });
			return duration;
		}

		internal override bool HasTarget(object p_target)
		{
			foreach (Item item in items)
			{
				if (item.tween != null && item.tween.HasTarget(p_target))
					return true;
			}
			return false;
		}

		internal override bool TargetDestroyed()
		{
			foreach (Item item in items)
			{
				if (item.tween != null && item.tween.TargetDestroyed())
					return true;
			}
			return false;
		}

		internal override void Update(float dt)
		{
			if (duration <= 0f)
			{
				Step(0f, 0f);
				Finish();
				return;
			}
			while (dt > 0f && !killed)
			{
				// A little slack so that frame times summed in floats reach the end on the frame they should.
				float room = duration - local;
				float step = dt >= room - 1e-4f ? room : dt;
				float next = local + step;
				if (!yoyo || loop % 2 == 0)
					Step(local, next);
				else
					Step(duration - local, duration - next);
				local = next;
				dt -= step;
				if (killed)
					return;
				if (local >= duration)
				{
					if (loops > 0 && loop + 1 >= loops)
					{
						Finish();
						return;
					}
					loop++;
					local = 0f;
				}
			}
		}

		/// <summary>Moves the timeline from one time to another: tweens touched by that span are placed,
		/// callbacks passed going forward are fired (those at 0 at the start of a forward pass).</summary>
		private void Step(float from, float to)
		{
			bool forward = to >= from;
			float lo = Math.Min(from, to);
			float hi = Math.Max(from, to);
			for (int n = 0; n < items.Count; n++)
			{
				Item item = items[forward ? n : items.Count - 1 - n];
				if (item.callback != null)
				{
					if (forward && (item.start > from || from == 0f) && item.start <= to)
						item.callback();
				}
				else if (!item.tween.killed)
				{
					float full = item.tween.FullDuration;
					float end = item.start + full;
					if (hi >= item.start && lo <= end)
						item.tween.GoTo(to >= end ? full : Math.Max(to - item.start, 0f));
				}
				if (killed)
					return;
			}
		}

		private void Finish()
		{
			complete = true;
			FireComplete();
		}
	}
}
