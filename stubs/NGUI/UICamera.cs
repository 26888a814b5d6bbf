// Stand-in for NGUI: UICamera, the UI event camera; its statics hold the input state (hovered/selected object, scheme) and it calls onCustomInput every frame
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ControlScheme { Controller = 2 }
	public delegate void OnCustomInput();

	public static UICamera current;
	public static Camera currentCamera;
	public static OnCustomInput onCustomInput;
	public static ControlScheme currentScheme { get; set; }
	public static GameObject hoveredObject { get; set; }

	public KeyCode cancelKey1 = KeyCode.Escape;

	static readonly List<UICamera> list = new List<UICamera>();
	static GameObject mSelected;

	/// <summary>The camera of the first active UICamera.</summary>
	public static Camera mainCamera
	{
		get { list.RemoveAll(c => c == null); return list.Count > 0 ? list[0].GetComponent<Camera>() : null; }
	}

	/// <summary>Changing the selection tells the old object OnSelect(false) and the new one OnSelect(true), as NGUI does.</summary>
	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject old = mSelected;
			mSelected = value;
			if (old != null) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
			if (value != null && mSelected == value) value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
		if (current == null) { current = this; currentCamera = GetComponent<Camera>(); }
	}

	void OnDisable()
	{
		list.Remove(this);
		if (current == this) { current = null; currentCamera = null; }
	}

	/// <summary>The first UICamera processes the frame's input: here only the custom input hook.</summary>
	void Update()
	{
		list.RemoveAll(c => c == null);
		if (list.Count == 0 || list[0] != this) return;
		current = this;
		currentCamera = GetComponent<Camera>();
		if (onCustomInput != null) onCustomInput();
	}
}
