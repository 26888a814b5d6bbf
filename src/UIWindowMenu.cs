/*
 * Runs the main menu. It picks the logo by DLC ownership and, on show, raises each menu item into
 * place with a staggered fade-in. Start sets a self-repeating tween going and hides the window.
 * show refreshes the logo and the DLC and full-game offers, then waits 0.3 s before beginShow
 * activates the window. hide deactivates the window at once, with no tween.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class UIWindowMenu : Singleton<UIWindowMenu>
{
	public GuildMenuLoad btnLoad;
	public UISprite logo;
	public GuildMenuGetDLCNecropolis dlcNecropolis;
	public GuildMenuGetFullGame fullGame;
	public List<GameObject> menuItems = new List<GameObject>();
	public Vector2 virtualPoint = Vector2.zero;

	#region monobehaviour implementation
	public void Start()
	{
		this.moveAgain();
		this.gameObject.SetActive(false);
		
		checkDLC();
	}

	/**
	 * Change logo
	 */
	public void checkDLC()
	{
		// MakePixelPerfect sizes the sprite to its native size, so the scale is set after it. The
		// DLC logo uses 0.65, or 0.4 on smartphones.
		logo.spriteName = "logo";
		logo.MakePixelPerfect();
		logo.transform.localScale = Vector3.one * 0.8f;
		if (Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis()) {
			logo.spriteName = "logo-undead-undertakings";
			logo.MakePixelPerfect();
			logo.transform.localScale = Vector3.one * 0.65f;
			if (AssetUIStorePre.isSmartphone()) {
				logo.transform.localScale = Vector3.one * 0.4f;
			}
		}
	}

	/// <summary>
	/// Moves virtualPoint to half the screen width on the side opposite its current x. Each tween's
	/// completion starts the next one with a random 3.6–5.6 s duration, so it keeps going.
	/// </summary>
	public void moveAgain()
	{
		Vector2 farPoint = Vector2.zero;
		if (virtualPoint.x > 0)
			farPoint = new Vector2(-(Screen.width / 2f), 0);
		else
			farPoint = new Vector2(Screen.width / 2f, 0);

		TweenParms parms = new TweenParms();
		parms.Prop("virtualPoint", farPoint);
		parms.Ease(EaseType.EaseInSine);
		parms.OnComplete(moveAgain);
		HOTween.To(this, RandomConfig.Range(3.6f, 5.6f), parms);
	}
	#endregion

	#region members implementation
	public void show()
	{
		this.checkDLC();
		dlcNecropolis.check();
		fullGame.check();
		Invoke("beginShow", 0.3f);
	}

	public void beginShow()
	{
		btnLoad.refresh();
		
		this.gameObject.SetActive(true);
		UIWidget widget = this.transform.GetComponent<UIWidget>();
		widget.alpha = 1.0f;
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_main_menu_anim", gameObject);

		int i = 0;
		foreach (GameObject menuItem in menuItems)
		{
			TweenParms parms = new TweenParms();
			// The target is the item's resting position, read before it is moved 100 units down
			// below, so the item rises back into place.
			parms.Prop("localPosition", menuItem.transform.localPosition);
			parms.Ease(EaseType.EaseOutSine);
			// Staggers the items by 0.05 s each: the third item (i = 2) starts at 0.3 s. The fade
			// below uses the same delay.
			parms.Delay(0.2f + i * 0.05f);
			parms.OnComplete(endShowBtn, menuItem);
			HOTween.To(menuItem.transform, 0.1f, parms);
			menuItem.GetComponent<UISprite>().alpha = 0;
			
			parms = new TweenParms();
			parms.Prop("alpha", 1.0f);
			parms.Delay(0.2f + i * 0.05f);
			HOTween.To(menuItem.GetComponent<UISprite>(), 0.1f, parms);
			
			menuItem.transform.localPosition = new Vector3(0, menuItem.transform.localPosition.y - 100, 0);
			
			menuItem.GetComponent<UIBtnWide>().updateTextColor(false);
			
			i++;
		}
		
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuStart);
	}
	
	private void endShowBtn(TweenEvent e)
	{
	}

	public void hide()
	{
		this.gameObject.SetActive(false);
		UIWidget widget = this.transform.GetComponent<UIWidget>();
		widget.alpha = 0.0f;
	}
	#endregion
}
