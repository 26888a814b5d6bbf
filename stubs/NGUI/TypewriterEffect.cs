// Stand-in for NGUI: TypewriterEffect, types its UILabel's text at charsPerSecond from Update and then calls onFinished
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mTyped;
	bool mActive;

	/// <summary>Starts typing the label's text again from its first character. The label keeps its full text (nothing is drawn here).</summary>
	public void ResetToBeginning()
	{
		mTyped = 0f;
		mActive = true;
	}

	string fullText
	{
		get { UILabel label = GetComponent<UILabel>(); return label != null ? label.text : ""; }
	}

	void Update()
	{
		if (!mActive) return;
		mTyped += Mathf.Max(1, charsPerSecond) * Time.deltaTime;
		if (mTyped < fullText.Length) return;
		mActive = false;
		EventDelegate.Execute(onFinished);
	}
}
