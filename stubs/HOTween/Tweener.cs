// Stand-in for HOTween: tween components (ABSTweenComponent, Tweener) that move fields or properties by name over time.
using System;
using System.Collections.Generic;
using Holoville.HOTween.Core.Easing;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public interface IHOTweenComponent
	{
	}

	/// <summary>Common part of Tweener and Sequence: loops, completion, kill and play.</summary>
	public abstract class ABSTweenComponent : IHOTweenComponent
	{
		internal int loops = 1;          // -1 = infinite
		internal bool yoyo;
		internal TweenCall onComplete;
		internal bool killed;
		internal bool complete;
		internal bool inSequence;

		/// <summary>Stops the tween where it is; OnComplete is not called.</summary>
		public void Kill()
		{
			if (killed)
				return;
			killed = true;
			HOTween.Remove(this);
		}

		/// <summary>Starts (a Sequence) or resumes playing; a killed or finished component stays so.</summary>
		public void Play()
		{
			if (killed || complete || inSequence)
				return;
			HOTween.Add(this);
		}

		/// <summary>Advances a playing component by dt seconds.</summary>
		internal abstract void Update(float dt);

		internal abstract bool HasTarget(object p_target);

		/// <summary>True when a target is a Unity object that has been destroyed.</summary>
		internal abstract bool TargetDestroyed();

		internal void FireComplete()
		{
			if (onComplete != null)
				onComplete.Fire();
		}
	}

	public class Tweener : ABSTweenComponent
	{
		private readonly object target;
		private readonly float duration;
		private readonly TweenParms parms;
		private readonly List<PropTween> props = new List<PropTween>();
		private bool started;
		private float elapsed;

		internal Tweener(object p_target, float p_duration, TweenParms p_parms)
		{
			target = p_target;
			duration = Math.Max(0f, p_duration);
			parms = p_parms;
			loops = p_parms.loops;
			yoyo = p_parms.yoyo;
			onComplete = p_parms.onComplete;
			foreach (PropSpec spec in p_parms.props)
			{
				PropTween prop = PropTween.Create(target, spec);
				if (prop != null)
					props.Add(prop);
			}
		}

		/// <summary>Delay plus all loops (an endless tween counts one loop inside a sequence).</summary>
		internal float FullDuration
		{
			get { return parms.delay + duration * Math.Max(loops, 1); }
		}

		internal override bool HasTarget(object p_target)
		{
			return ReferenceEquals(target, p_target);
		}

		internal override bool TargetDestroyed()
		{
			UnityEngine.Object unityObject = target as UnityEngine.Object;
			return !ReferenceEquals(unityObject, null) && unityObject == null;
		}

		internal override void Update(float dt)
		{
			elapsed += dt;
			GoTo(elapsed);
		}

		/// <summary>Puts the tween at time t (counted from its start, delay included) and fires the callbacks due.</summary>
		internal void GoTo(float t)
		{
			if (killed)
				return;
			if (t < parms.delay)
			{
				if (started)
					Apply(0f);
				return;
			}
			if (!started)
			{
				started = true;
				foreach (PropTween prop in props)
					prop.Begin(target);
				if (parms.onStart != null)
					parms.onStart.Fire();
				if (killed)
					return;
			}
			float inner = t - parms.delay;
			// A little slack so that frame times summed in floats end on the frame they should.
			if (loops > 0 && inner >= duration * loops - 1e-4f)
			{
				Apply(yoyo && loops % 2 == 0 ? 0f : 1f);
				if (!complete)
				{
					complete = true;
					if (parms.onUpdate != null)
						parms.onUpdate();
					if (!killed)
						FireComplete();
				}
				return;
			}
			complete = false;
			float fraction = 1f;
			if (duration > 0f)
			{
				int loop = (int)(inner / duration);
				fraction = (inner - loop * duration) / duration;
				if (yoyo && loop % 2 == 1)
					fraction = 1f - fraction;
			}
			Apply(EaseCurve.Evaluate(parms.easeType, fraction));
			if (parms.onUpdate != null)
				parms.onUpdate();
		}

		private void Apply(float fraction)
		{
			foreach (PropTween prop in props)
				prop.Apply(target, fraction);
		}
	}

	/// <summary>One tweened field or property: found by name (public or not), its values packed as floats.</summary>
	internal sealed class PropTween
	{
		private enum Kind { Float, Int, Vector2, Vector3, Color, Euler }

		private readonly string name;
		private readonly Type type;
		private readonly Kind kind;
		private readonly Func<object, object> getter;
		private readonly Action<object, object> setter;
		private readonly object rawEnd;
		private readonly bool isRelative;
		private float[] start;
		private float[] end;
		private object startValue;
		private object endValue;

		private PropTween(string p_name, Type p_type, Kind p_kind, Func<object, object> p_get, Action<object, object> p_set, object p_end, bool p_relative)
		{
			name = p_name;
			type = p_type;
			kind = p_kind;
			getter = p_get;
			setter = p_set;
			rawEnd = p_end;
			isRelative = p_relative;
		}

		internal static PropTween Create(object target, PropSpec spec)
		{
			if (target == null)
			{
				Debug.LogWarning("HOTween: no target for property " + spec.name);
				return null;
			}
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				PropertyInfo property = t.GetProperty(spec.name, flags);
				if (property != null && property.GetIndexParameters().Length == 0 && property.GetGetMethod(true) != null && property.GetSetMethod(true) != null)
					return Make(spec, property.PropertyType, o => property.GetValue(o, null), (o, v) => property.SetValue(o, v, null));
				FieldInfo field = t.GetField(spec.name, flags);
				if (field != null && !field.IsInitOnly)
					return Make(spec, field.FieldType, field.GetValue, field.SetValue);
			}
			Debug.LogWarning("HOTween: " + target.GetType().Name + " has no field or property named " + spec.name);
			return null;
		}

		private static PropTween Make(PropSpec spec, Type type, Func<object, object> get, Action<object, object> set)
		{
			// Only float, int, Vector2, Vector3, Color and Quaternion members can be tweened in
			// this stub; other types such as Vector4, Rect or string, which HOTween tweens through
			// its plugins, give a warning here and the member is left out of the tween.
			Kind kind;
			if (type == typeof(float)) kind = Kind.Float;
			else if (type == typeof(int)) kind = Kind.Int;
			else if (type == typeof(Vector2)) kind = Kind.Vector2;
			else if (type == typeof(Vector3)) kind = Kind.Vector3;
			else if (type == typeof(Color)) kind = Kind.Color;
			else if (type == typeof(Quaternion)) kind = Kind.Euler;
			else
			{
				Debug.LogWarning("HOTween: cannot tween " + spec.name + " of type " + type.Name);
				return null;
			}
			return new PropTween(spec.name, type, kind, get, set, spec.endValue, spec.isRelative);
		}

		/// <summary>Reads the start value and works out the end value (relative, euler and number conversions).</summary>
		internal void Begin(object target)
		{
			object current = getter(target);
			start = Pack(current);
			float[] goal = PackEnd(rawEnd);
			bool fits = goal != null;
			if (!fits)
			{
				Debug.LogWarning("HOTween: end value " + rawEnd + " does not fit " + name + " (" + type.Name + ")");
				goal = (float[])start.Clone();
			}
			if (isRelative)
			{
				for (int i = 0; i < goal.Length; i++)
					goal[i] += start[i];
			}
			else if (kind == Kind.Euler)
			{
				// Turn the short way round from the current angles to the end angles.
				for (int i = 0; i < goal.Length; i++)
				{
					float delta = goal[i] - start[i];
					goal[i] = start[i] + delta - 360f * (float)Math.Round(delta / 360f);
				}
			}
			end = goal;
			startValue = kind == Kind.Euler ? current : Unpack(start);
			endValue = fits && !isRelative && kind != Kind.Euler ? Convert(rawEnd) : Unpack(end);
		}

		/// <summary>Sets the value at the eased fraction (0 = start, 1 = end exactly; overshoot allowed).</summary>
		internal void Apply(object target, float fraction)
		{
			if (start == null)
				return;
			object value;
			if (fraction == 0f)
				value = startValue;
			else if (fraction == 1f)
				value = endValue;
			else
			{
				float[] mixed = new float[start.Length];
				for (int i = 0; i < mixed.Length; i++)
					mixed[i] = start[i] + (end[i] - start[i]) * fraction;
				value = Unpack(mixed);
			}
			setter(target, value);
		}

		private float[] Pack(object value)
		{
			switch (kind)
			{
				case Kind.Float: return new[] { (float)value };
				case Kind.Int: return new[] { (float)(int)value };
				case Kind.Vector2: { Vector2 v = (Vector2)value; return new[] { v.x, v.y }; }
				case Kind.Vector3: { Vector3 v = (Vector3)value; return new[] { v.x, v.y, v.z }; }
				case Kind.Color: { Color c = (Color)value; return new[] { c.r, c.g, c.b, c.a }; }
				default: { Vector3 e = ((Quaternion)value).eulerAngles; return new[] { e.x, e.y, e.z }; }
			}
		}

		/// <summary>The end value packed for this member's type, or null when it does not fit.</summary>
		private float[] PackEnd(object value)
		{
			switch (kind)
			{
				case Kind.Float:
				case Kind.Int:
					if (value is float || value is int || value is double)
						return new[] { System.Convert.ToSingle(value) };
					return null;
				case Kind.Vector2:
					if (value is Vector2) { Vector2 v = (Vector2)value; return new[] { v.x, v.y }; }
					if (value is Vector3) { Vector3 v = (Vector3)value; return new[] { v.x, v.y }; }
					return null;
				case Kind.Vector3:
				case Kind.Euler:
					if (value is Vector3) { Vector3 v = (Vector3)value; return new[] { v.x, v.y, v.z }; }
					if (value is Vector2) { Vector2 v = (Vector2)value; return new[] { v.x, v.y, 0f }; }
					if (kind == Kind.Euler && value is Quaternion) { Vector3 e = ((Quaternion)value).eulerAngles; return new[] { e.x, e.y, e.z }; }
					return null;
				default:
					if (value is Color) { Color c = (Color)value; return new[] { c.r, c.g, c.b, c.a }; }
					return null;
			}
		}

		private object Unpack(float[] v)
		{
			switch (kind)
			{
				case Kind.Float: return v[0];
				case Kind.Int: return (int)Math.Round(v[0]);
				case Kind.Vector2: return new Vector2(v[0], v[1]);
				case Kind.Vector3: return new Vector3(v[0], v[1], v[2]);
				case Kind.Color: return new Color(v[0], v[1], v[2], v[3]);
				default: return Quaternion.Euler(new Vector3(v[0], v[1], v[2]));
			}
		}

		/// <summary>The absolute end value as given, in this member's type.</summary>
		private object Convert(object value)
		{
			switch (kind)
			{
				case Kind.Float: return System.Convert.ToSingle(value);
				case Kind.Int: return (int)Math.Round(System.Convert.ToDouble(value));
				case Kind.Vector2: return value is Vector3 ? (object)new Vector2(((Vector3)value).x, ((Vector3)value).y) : value;
				case Kind.Vector3: return value is Vector2 ? (object)new Vector3(((Vector2)value).x, ((Vector2)value).y, 0f) : value;
				default: return value;
			}
		}
	}
}

namespace Holoville.HOTween.Core.Easing
{
	/// <summary>The ease curves used by the scripts: 0 at the start, 1 at the end.</summary>
	internal static class EaseCurve
	{
		internal static float Evaluate(EaseType ease, float t)
		{
			if (t <= 0f) return 0f;
			if (t >= 1f) return 1f;
			const float back = 1.70158f;
			float u = t - 1f;
			switch (ease)
			{
				case EaseType.Linear: return t;
				case EaseType.EaseInSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
				case EaseType.EaseOutSine: return (float)Math.Sin(t * Math.PI / 2);
				case EaseType.EaseOutQuad: return 1f - u * u;
				case EaseType.EaseOutCubic: return 1f + u * u * u;
				case EaseType.EaseInExpo: return (float)Math.Pow(2, 10 * u);
				case EaseType.EaseOutExpo: return 1f - (float)Math.Pow(2, -10 * t);
				case EaseType.EaseOutCirc: return (float)Math.Sqrt(1f - u * u);
				case EaseType.EaseOutBack: return 1f + u * u * ((back + 1f) * u + back);
				case EaseType.EaseInOutBack:
				{
					const float s = back * 1.525f;
					float d = t * 2f;
					if (d < 1f)
						return 0.5f * d * d * ((s + 1f) * d - s);
					d -= 2f;
					return 0.5f * (d * d * ((s + 1f) * d + s) + 2f);
				}
				case EaseType.EaseOutBounce: return Bounce(t);
				default: return t;
			}
		}

		private static float Bounce(float t)
		{
			if (t < 1f / 2.75f)
				return 7.5625f * t * t;
			if (t < 2f / 2.75f)
			{
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f)
			{
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
	}
}
