// Stand-in for 2D Toolkit (tk2d): sprite animation library, clips, frames and the animator that plays a clip by name and reports frame events and its end
using UnityEngine;

[System.Serializable]
public class tk2dSpriteAnimationFrame
{
	public string eventInfo = "";
}

[System.Serializable]
public class tk2dSpriteAnimationClip
{
	internal string name;
	internal float fps = 30f;
	internal tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];

	public tk2dSpriteAnimationFrame GetFrame(int frame) { return frames[frame]; }
}

/// <summary>A library of clips; without art it holds none.</summary>
public class tk2dSpriteAnimation : MonoBehaviour
{
	internal tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	internal tk2dSpriteAnimationClip GetClipByName(string name)
	{
		foreach (tk2dSpriteAnimationClip c in clips) if (c != null && c.name == name) return c;
		return null;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;
	public tk2dSpriteAnimation Library { get; set; }

	tk2dSpriteAnimationClip mClip;
	float mTime;
	int mNextFrame;

	/// <summary>The library's clip of that name, or null (always null with no library).</summary>
	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		return Library != null ? Library.GetClipByName(name) : null;
	}

	/// <summary>Plays the clip once from its first frame; a name the library lacks plays nothing.</summary>
	public void Play(string name)
	{
		mClip = GetClipByName(name);
		mTime = 0f;
		mNextFrame = 0;
		if (mClip == null) Debug.LogWarning("tk2dSpriteAnimator: no clip " + name);
	}

	/// <summary>Enters each frame in turn, raising AnimationEventTriggered for frames with eventInfo, then AnimationCompleted.</summary>
	void Update()
	{
		if (mClip == null) return;
		tk2dSpriteAnimationClip clip = mClip;
		mTime += Time.deltaTime;
		int reached = Mathf.FloorToInt(mTime * Mathf.Max(clip.fps, 0.0001f));
		while (mClip == clip && mNextFrame <= reached && mNextFrame < clip.frames.Length)
		{
			int f = mNextFrame++;
			if (!string.IsNullOrEmpty(clip.frames[f].eventInfo) && AnimationEventTriggered != null) AnimationEventTriggered(this, clip, f);
		}
		if (mClip != clip || reached < clip.frames.Length) return;
		mClip = null;
		if (AnimationCompleted != null) AnimationCompleted(this, clip);
	}
}
