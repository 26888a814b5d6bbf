/*
 * Shows the mercenary roster. In Start each shield is bound to a unit type by its position in the
 * fixed order that Awake builds, so Awake must have filled orderUnit first. Selecting a type
 * highlights its shield and loads it into the unit sheet. reset selects the Hero and runs both at
 * startup and after every completed hide, so the window reopens on the Hero. show scales the
 * window in over the overlay; hide slides it down and hideEnd deactivates it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class UIWindowMercenaries : Singleton<UIWindowMercenaries>
{
	public UISprite overlay;
	public UIUnitSheet unitSheet;

	[NonSerialized]
	public List<BattleConfig.UnitType> orderUnit = new List<BattleConfig.UnitType>();
	public List<UIUnitShield> mercenaries = new List<UIUnitShield>();

	#region monobehaviour implementation
	public void Awake()
	{
		// Position in this list sets the type of the shield at the same index, so the first shield
		// becomes SpearMan. The list holds 11 types, so more than 11 shields would index past its
		// end in Start.
		orderUnit.Add(BattleConfig.UnitType.SpearMan);
		orderUnit.Add(BattleConfig.UnitType.Archer);
		orderUnit.Add(BattleConfig.UnitType.Paladin);
		orderUnit.Add(BattleConfig.UnitType.CrossBowMan);
		orderUnit.Add(BattleConfig.UnitType.StandardBearer);
		orderUnit.Add(BattleConfig.UnitType.Scout);
		orderUnit.Add(BattleConfig.UnitType.Assassin);
		orderUnit.Add(BattleConfig.UnitType.Alchimiste);
		orderUnit.Add(BattleConfig.UnitType.Mage);
		orderUnit.Add(BattleConfig.UnitType.Hero);
		orderUnit.Add(BattleConfig.UnitType.DarkDruid);
	}

	public void Start()
	{
		int i = 0;
		foreach (UIUnitShield mercenary in mercenaries)
		{
			mercenary.unitType = orderUnit[i];
			mercenary.refresh();
			i++;
			
			// Only the SpearMan shield gets NGUIKeyStartNavigation for the MenuMercenaries
			// interface.
			if (mercenary.unitType == BattleConfig.UnitType.SpearMan)
				mercenary.gameObject.AddComponent<NGUIKeyStartNavigation>().setActiveUI(ControllersManager.UserInterface.MenuMercenaries).init();
		}

		reset();
		gameObject.GetComponent<UIWidget>().alpha = 0.1f;
		Invoke("hideGO", 0.1f);
	}

	public void hideGO()
	{
		gameObject.GetComponent<UIWidget>().alpha = 1.0f;
		overlay.gameObject.SetActive(false);
		this.gameObject.SetActive(false);
	}
	#endregion

	#region members implementation
	public void setSideMercenary(BattleConfig.UnitType unitType, int archetype)
	{
		unitSheet.refreshButton();
		unitSheet.mercenary.refresh(false);
	}

	public void reset()
	{
		setSideMercenary(BattleConfig.UnitType.Hero, 0);
		clickButton(BattleConfig.UnitType.Hero, 0);
	}

	public void show()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_open", gameObject);

		this.gameObject.SetActive(true);
		this.transform.localPosition = Vector3.zero;
		this.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one);
		parms.Ease(EaseType.EaseOutBack);
		HOTween.To(this.transform, 0.25f, parms);
		overlay.gameObject.SetActive(true);
		overlay.alpha = 0.75f;
		unitSheet.refreshTypeMerc();
		
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuMercenaries);
	}

	public void hide()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_close", gameObject);

		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", Vector3.zero - new Vector3(0, Screen.height, 0));
		parms.Ease(EaseType.EaseInSine);
		parms.Delay(0.05f);
		parms.OnComplete(hideEnd);
		HOTween.To(this.transform, 0.21f, parms);
	}

	public void hideEnd()
	{
		reset();
		this.gameObject.SetActive(false);
		overlay.gameObject.SetActive(false);
	}

	/// <summary>
	/// Blurs every shield and then focuses any whose type matches, so an earlier selection never
	/// stays highlighted. idType only goes to the sheet.
	/// </summary>
	public void clickButton(BattleConfig.UnitType unitType, int idType)
	{
		foreach (UIUnitShield mercenary in mercenaries)
		{
			mercenary.blur();
			if (mercenary.unitType == unitType)
			{
				mercenary.focus();
			}
		}

		unitSheet.refreshTypeMerc(unitType, idType);
	}
	#endregion
}
