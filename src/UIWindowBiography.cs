/*
 * Unit biography popup. show fills the portrait, name and biography text from unitType, scales the
 * window in from half size and switches controller input to the biography interface. hide calls
 * setOldInterfaces and slides the window away. The overlay is raised to depth 250 while the popup
 * is open and set back to 18 once it is hidden.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class UIWindowBiography : Singleton<UIWindowBiography>
{
	public UISprite overlay;

	public BattleConfig.UnitType unitType;

	public UILabel bioname;

	public UILabel biography;

	public UISprite portrait;

	/// <summary>
	/// Starts faint at alpha 0.1; hideGO runs 0.1 s later, restores full alpha and deactivates the
	/// window until show is called.
	/// </summary>
	public void Start()
	{
		base.gameObject.GetComponent<UIWidget>().alpha = 0.1f;
		Invoke("hideGO", 0.1f);
	}

	public void hideGO()
	{
		base.gameObject.GetComponent<UIWidget>().alpha = 1f;
		base.gameObject.SetActive(false);
	}

	public void show()
	{
		// unitType must be set before show; UINGUnitSheet.clickBiography sets it just before
		// calling.
		overlay.depth = 250;
		portrait.spriteName = UnitUtils.getSpriteQuestName(unitType);
		portrait.MakePixelPerfect();
		bioname.text = UnitUtils.getUnitName(unitType);
		biography.text = UnitUtils.getUnitBiography(unitType);
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_open", base.gameObject);
		base.gameObject.SetActive(true);
		// The position is reset because hide leaves the window one screen height below.
		base.transform.localPosition = Vector3.zero;
		base.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localScale", Vector3.one);
		tweenParms.Ease(EaseType.EaseOutBack);
		HOTween.To(base.transform, 0.25f, tweenParms);
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuMercenariesBiography);
	}

	public void hide()
	{
		Singleton<ControllersManager>.Instance.setOldInterfaces(false);
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_close", base.gameObject);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localPosition", Vector3.zero - new Vector3(0f, Screen.height, 0f));
		tweenParms.Ease(EaseType.EaseInSine);
		tweenParms.Delay(0.05f);
		tweenParms.OnComplete(hideEnd);
		HOTween.To(base.transform, 0.21f, tweenParms);
	}

	public void hideEnd()
	{
		base.gameObject.SetActive(false);
		overlay.depth = 18;
	}
}
