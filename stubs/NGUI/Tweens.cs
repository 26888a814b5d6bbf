// Stand-in for NGUI: EventDelegate (a callback or a method by name) and the tweens UITweener, TweenAlpha, TweenScale, run by their own Update
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback mCallback;
	readonly MonoBehaviour mTarget;
	readonly string mMethodName;

	public EventDelegate(Callback call) { mCallback = call; }

	/// <summary>Calls target's parameterless method of that name, private ones too.</summary>
	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	void Execute()
	{
		if (mCallback != null) { mCallback(); return; }
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(mMethodName, flags, null, Type.EmptyTypes, null);
			if (m == null) continue;
			if (m.ReturnType == typeof(void)) ((Action)Delegate.CreateDelegate(typeof(Action), mTarget, m))();
			else m.Invoke(mTarget, null);
			return;
		}
		Debug.LogWarning("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName);
	}

	/// <summary>Runs every delegate of the list; the list may be changed by the delegates themselves.</summary>
	internal static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) if (d != null) d.Execute();
	}
}

public abstract class UITweener : MonoBehaviour
{
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	internal float duration = 1f;
	float mFactor;

	/// <summary>Puts the value at this point between start (0) and end (1).</summary>
	internal abstract void OnUpdate(float factor);

	internal static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tw = go.GetComponent<T>();
		if (tw == null) tw = go.AddComponent<T>();
		tw.duration = duration;
		tw.mFactor = 0f;
		tw.enabled = true;
		return tw;
	}

	/// <summary>A zero duration puts the end value at once and stops without calling onFinished.</summary>
	internal void StartTween()
	{
		if (duration > 0f) return;
		OnUpdate(1f);
		enabled = false;
	}

	void Update()
	{
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
		OnUpdate(mFactor);
		if (mFactor < 1f) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}
}

public class TweenAlpha : UITweener
{
	float from = 1f;
	float to = 1f;
	float mOwnAlpha = 1f;

	/// <summary>The alpha of the UIRect (widget or panel) on this object.</summary>
	float value
	{
		get { UIRect r = GetComponent<UIRect>(); return r != null ? r.alpha : mOwnAlpha; }
		set { UIRect r = GetComponent<UIRect>(); if (r != null) r.alpha = value; else mOwnAlpha = value; }
	}

	internal override void OnUpdate(float factor) { value = Mathf.Lerp(from, to, factor); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tw = Begin<TweenAlpha>(go, duration);
		tw.from = tw.value;
		tw.to = alpha;
		tw.StartTween();
		return tw;
	}
}

public class TweenScale : UITweener
{
	Vector3 from = Vector3.one;
	Vector3 to = Vector3.one;

	Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	internal override void OnUpdate(float factor) { value = Vector3.Lerp(from, to, factor); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tw = Begin<TweenScale>(go, duration);
		tw.from = tw.value;
		tw.to = scale;
		tw.StartTween();
		return tw;
	}
}
