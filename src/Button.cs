/*
 * Base behaviour for NGUI buttons: it tracks the press state, opens a popup on a long press for
 * touch or on hover otherwise, shrinks slightly while held, and plays hover and click sounds. The
 * NGUI messages OnHover, OnSelect, OnPress, OnDrag and OnClick drive the state. On touch devices,
 * Update turns the time a press is held into a popupShow call, while non-touch hover schedules
 * popupShow through Invoke. popupShow and popupHide only flip windowOpen and report whether it
 * changed, so subclasses extend them to open real windows. Awake must run before the isEnabled
 * setter or the press scaling, because it caches the UIButton and the resting scale.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
	public UIButton btn;
	public bool isPress;
	public float timePress;
	protected bool windowOpen;
	public float timeDelayOpenPopup;
	
	/// <summary>
	/// Resting scale captured in Awake; OnPress shrinks from it and restores it on release.
	/// </summary>
	protected Vector3 scaled = Vector3.one;
    public UISprite target { get { return btn.tweenTarget.GetComponent<UISprite>(); } }
	
	//--------------------------------------------------------------------------------------------------------------------
	public virtual void Awake()
	{
		scaled = transform.localScale;
		btn = GetComponent<UIButton>();
		// Overrides any inspector value, so on non-touch devices hover schedules popupShow with
		// zero delay unless this is changed after Awake.
		timeDelayOpenPopup = 0;
	}

	//--------------------------------------------------------------------------------------------------------------------
	public virtual void Start()
	{
	}

	//--------------------------------------------------------------------------------------------------------------------
	public virtual bool isEnabled
	{
		get
		{
			// Clickable only when this component is enabled, the bottom bar is not blocking
			// clicks, and an enabled collider is attached; with no collider the button counts as
			// disabled.
			if(!enabled) return false;
			if(UIBottomBar.blockClick) return false;
			Collider col = collider;
			return col && col.enabled;
		}
		set
		{
			Collider col = collider;
			// Keeps the collider, the NGUI button state and the child key indicators in step; the
			// true argument applies the NGUI state immediately.
			if (col != null) col.enabled = value;
			btn.isEnabled = value;
			if(!value) btn.SetState(UIButtonColor.State.Disabled, true);
			else btn.SetState(UIButtonColor.State.Normal, true);

			NGUIKeyBtnIndicator[] indicators = GetComponentsInChildren<NGUIKeyBtnIndicator>();
			foreach (NGUIKeyBtnIndicator indicator in indicators) indicator.OnBtnEnable(value);
		}
	}

    //--------------------------------------------------------------------------------------------------------------------
    public virtual void setState(WorldMapState.State state) 
    {
        // Only these three states re-enable the button; every other state leaves it as it is.
        switch (state)
        {
            case WorldMapState.State.EventEnd:
            case WorldMapState.State.Battle:
            case WorldMapState.State.PlayerFocus: isEnabled = true; break;
        }
    }

	//--------------------------------------------------------------------------------------------------------------------
	public virtual void Update()
	{
		// Long-press popups apply only on touch devices; elsewhere OnHover drives the popup.
		if(!DeviceUtils.isTouch()) return;
		if(canOpenWindow())
		{
			if(isPress == true)
			{
				timePress += Time.deltaTime;
				// Opens once the press has lasted 0.05 s, about three frames at 60 fps; windowOpen
				// stops repeat calls while the press is held.
				if(!windowOpen && timePress >= 0.05f)
				{
					popupShow();
				}
			}
			else
			{
				// While not pressed, this resets the timer and calls popupHide every frame;
				// popupHide returns early when nothing is open.
				timePress = 0;
				popupHide();
			}
		}
	}

	//--------------------------------------------------------------------------------------------------------------------
	public virtual bool canOpenWindow()
	{
		return true;
	}

	//--------------------------------------------------------------------------------------------------------------------
	public virtual bool popupShow()
	{
		if(windowOpen) return false;
		windowOpen = true;
		return true;
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	public virtual bool popupHide()
	{
		// Cancels every pending Invoke on this component, including a delayed popupShow from
		// OnHover, even when no window is open.
		CancelInvoke();
		if(!windowOpen) return false;
		windowOpen = false;
		return true;
	}

    //--------------------------------------------------------------------------------------------------------------------
    public virtual void OnSelect(bool select)
    {
        NGUIKeyArrowIndicator[] indicators =  GetComponentsInChildren<NGUIKeyArrowIndicator>();
        foreach (NGUIKeyArrowIndicator indicator in indicators) indicator.OnSelect(select); 
        // Keyboard or controller selection is treated like hover, so it also plays the hover sound
        // and opens or closes the popup.
        OnHover(select);
    }

	//--------------------------------------------------------------------------------------------------------------------
	protected virtual void OnHover(bool isOver)
	{
		hoverSound(isOver);
		if(DeviceUtils.isTouch()) return;
		if(isOver)
		{
			// Delayed by timeDelayOpenPopup; leaving hover before it fires cancels it through
			// popupHide.
			Invoke("popupShow", timeDelayOpenPopup);
		}
		else
		{
			popupHide();
		}
	}

	//--------------------------------------------------------------------------------------------------------------------
	protected virtual void hoverSound(bool isOver)
	{
		if(isOver) hoverSound();
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	protected virtual void hoverSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_hover_button", gameObject);
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	protected virtual void clickSound()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_select_character", gameObject);
	}

	//--------------------------------------------------------------------------------------------------------------------
	protected virtual void OnPress(bool isDown)
	{
        // A disabled button neither scales nor records the press, so isPress keeps its last value.
        if (!isEnabled) return;
		if(isDown) 
		{
			// Scales from the cached resting scale, e.g. (2,2,1) becomes (1.9,1.9,0.95); release
			// restores the exact cached value.
			transform.localScale = scaled * 0.95f;
			isPress = true;
		}
		else 
		{
			transform.localScale = scaled;
			isPress = false;
		}
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	protected virtual void OnDrag(Vector2 delta)
	{
		popupHide();
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	public virtual void OnClick()
	{
		OnClicked();
	}
	
	//--------------------------------------------------------------------------------------------------------------------
	public virtual void OnClicked()
	{
		// The popup closes even when the button is disabled; only the click sound depends on
		// isEnabled.
		popupHide();
        if (!isEnabled) return;
		clickSound();
	}

	//--------------------------------------------------------------------------------------------------------------------
	public virtual void show()
	{
		gameObject.SetActive(true);
	}

	//--------------------------------------------------------------------------------------------------------------------
	public virtual void hide()
	{
		gameObject.SetActive(false);
	}
}
