// Stand-in for HOTween: the parameter builders (TweenParms, SequenceParms), TweenEvent and the EaseType/LoopType enums.
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseInSine,
		EaseOutSine,
		EaseOutQuad,
		EaseOutCubic,
		EaseInExpo,
		EaseOutExpo,
		EaseOutCirc,
		EaseOutBack,
		EaseInOutBack,
		EaseOutBounce
	}

	public enum LoopType
	{
		Yoyo
	}

	/// <summary>What a TweenCallbackWParms receives: the extra parameters given with the callback.</summary>
	public class TweenEvent
	{
		internal TweenEvent(object[] p_parms)
		{
			parms = p_parms;
		}

		public object[] parms { get; private set; }
	}

	/// <summary>A callback with or without TweenEvent parameters, as the builders store them.</summary>
	internal sealed class TweenCall
	{
		private readonly TweenDelegate.TweenCallback plain;
		private readonly TweenDelegate.TweenCallbackWParms withParms;
		private readonly object[] parms;

		internal TweenCall(TweenDelegate.TweenCallback p_function)
		{
			plain = p_function;
		}

		internal TweenCall(TweenDelegate.TweenCallbackWParms p_function, object[] p_funcParms)
		{
			withParms = p_function;
			parms = p_funcParms != null && p_funcParms.Length > 0 ? p_funcParms : null;
		}

		internal void Fire()
		{
			if (plain != null)
				plain();
			else if (withParms != null)
				withParms(new TweenEvent(parms));
		}
	}

	/// <summary>What tweens and sequences share: loops and the completion callback.</summary>
	public abstract class ABSTweenComponentParms
	{
		internal int loops = 1;
		internal bool yoyo;
		internal TweenCall onComplete;

		internal void SetLoops(int p_loops, LoopType p_loopType)
		{
			loops = p_loops < 0 ? -1 : (p_loops == 0 ? 1 : p_loops);
			yoyo = p_loopType == LoopType.Yoyo;
		}
	}

	/// <summary>One property or field to tween: its name, end value, and whether the end is relative.</summary>
	internal sealed class PropSpec
	{
		internal string name;
		internal object endValue;
		internal bool isRelative;
	}

	public class TweenParms : ABSTweenComponentParms
	{
		internal readonly List<PropSpec> props = new List<PropSpec>();
		internal float delay;
		internal EaseType easeType = EaseType.EaseOutQuad;
		internal TweenCall onStart;
		internal TweenDelegate.TweenCallback onUpdate;

		public TweenParms()
		{
		}

		public TweenParms Prop(string p_propName, object p_endVal)
		{
			return Prop(p_propName, p_endVal, false);
		}

		public TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative)
		{
			props.Add(new PropSpec { name = p_propName, endValue = p_endVal, isRelative = p_isRelative });
			return this;
		}

		public TweenParms Delay(float p_delay)
		{
			delay = p_delay;
			return this;
		}

		public TweenParms Ease(EaseType p_easeType)
		{
			easeType = p_easeType;
			return this;
		}

		public TweenParms Loops(int p_loops, LoopType p_loopType)
		{
			SetLoops(p_loops, p_loopType);
			return this;
		}

		public TweenParms OnStart(TweenDelegate.TweenCallback p_function)
		{
			onStart = new TweenCall(p_function);
			return this;
		}

		public TweenParms OnStart(TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
		{
			onStart = new TweenCall(p_function, p_funcParms);
			return this;
		}

		public TweenParms OnUpdate(TweenDelegate.TweenCallback p_function)
		{
			onUpdate = p_function;
			return this;
		}

		// The TweenCallbackWParms overload is an extension method (TweenParmsExtensions) so that
		// OnComplete(delegate { ... }) binds to this one on today's compiler instead of being ambiguous.
		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
		{
			onComplete = new TweenCall(p_function);
			return this;
		}
	}

	public static class TweenParmsExtensions
	{
		public static TweenParms OnComplete(this TweenParms parms, TweenDelegate.TweenCallbackWParms p_function, params object[] p_funcParms)
		{
			parms.onComplete = new TweenCall(p_function, p_funcParms);
			return parms;
		}
	}

	public class SequenceParms : ABSTweenComponentParms
	{
		public SequenceParms()
		{
		}

		public SequenceParms Loops(int p_loops, LoopType p_loopType)
		{
			SetLoops(p_loops, p_loopType);
			return this;
		}

		public SequenceParms OnComplete(TweenDelegate.TweenCallback p_function)
		{
			onComplete = new TweenCall(p_function);
			return this;
		}
	}
}
