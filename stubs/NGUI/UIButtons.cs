// Stand-in for NGUI: UIButtonColor, UIButton (state colours and sprites, isEnabled mirrors the collider), UIProgressBar, UISlider
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;

	internal State mState = State.Normal;
	bool mHasDefault;
	Color mDefaultColor = Color.white;

	void Awake()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
	}

	UIWidget targetWidget
	{
		get { GameObject go = tweenTarget != null ? tweenTarget : gameObject; return go.GetComponent<UIWidget>(); }
	}

	/// <summary>The normal colour; taken from the target widget the first time it is needed.</summary>
	public Color defaultColor
	{
		get
		{
			if (!mHasDefault) { UIWidget w = targetWidget; if (w != null) mDefaultColor = w.color; mHasDefault = true; }
			return mDefaultColor;
		}
		set { mDefaultColor = value; mHasDefault = true; }
	}

	public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

	/// <summary>Sets the state and tints the target widget with the state's colour (no fade here, so always at once).</summary>
	public virtual void SetState(State state, bool instant)
	{
		Color c = defaultColor;
		mState = state;
		if (state == State.Hover) c = hover;
		else if (state == State.Pressed) c = pressed;
		else if (state == State.Disabled) c = disabledColor;
		UIWidget w = targetWidget;
		if (w != null) w.color = c;
	}
}

public class UIButton : UIButtonColor
{
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	string mNormalSprite;
	bool mEnabled = true;

	UISprite targetSprite
	{
		get { GameObject go = tweenTarget != null ? tweenTarget : gameObject; return go.GetComponent<UISprite>(); }
	}

	/// <summary>The sprite shown in the normal state; taken from the target sprite when never set.</summary>
	public string normalSprite
	{
		get
		{
			if (mNormalSprite == null) { UISprite s = targetSprite; if (s != null) mNormalSprite = s.spriteName; }
			return mNormalSprite;
		}
		set
		{
			mNormalSprite = value;
			UISprite s = targetSprite;
			if (mState == State.Normal && s != null) s.spriteName = value;
		}
	}

	/// <summary>Enabled and clickable: follows the collider when there is one, as NGUI does.</summary>
	public override bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col != null ? col.enabled : mEnabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			mEnabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	public override void SetState(State state, bool immediate)
	{
		string normal = normalSprite;
		base.SetState(state, immediate);
		string name = normal;
		if (state == State.Hover && !string.IsNullOrEmpty(hoverSprite)) name = hoverSprite;
		else if (state == State.Pressed && !string.IsNullOrEmpty(pressedSprite)) name = pressedSprite;
		else if (state == State.Disabled && !string.IsNullOrEmpty(disabledSprite)) name = disabledSprite;
		UISprite s = targetSprite;
		if (s != null && name != null) s.spriteName = name;
	}
}

public class UIProgressBar : UIWidgetContainer
{
	float mValue = 1f;
	/// <summary>Between 0 and 1, as NGUI clamps it.</summary>
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar
{
}
