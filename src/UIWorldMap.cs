/*
 * World-map navigation buttons. BtnMap and BtnTeam each run the base bottom-button state handling,
 * then disable themselves and re-enable only in the states they list. Each marks itself open or
 * closed on its own panel's open and close states. Clicks open the matching window through
 * UIWindowManager, and BtnTeam also flags and selects units that have level points to spend.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;


/**
 * Bouton qui ferme tout les menus
 */
public class BtnCloseAll : MonoBehaviour
{

	public void Start()
	{

	}
	public void OnClicked ()
	{
		Singleton<UIWindowManager>.Instance.closeAll();
	}
}

/**
 * Bouton ouvrir le plan
 */
public class BtnMap : UIBottomBtn
{
	public GameObject iconQuest;
	public override void Start()
	{
		base.Start ();
		iconQuest.SetActive(false);
	}
	
	public override void setState(WorldMapState.State state)
	{
		base.setState(state);
		// Any state not listed below leaves the button disabled, whatever the base class set.
		isEnabled = false;

		switch (state) {
		case WorldMapState.State.TeamOpen:
		case WorldMapState.State.TeamClose:
		case WorldMapState.State.InventoryOpen:
		case WorldMapState.State.InventoryClose:
			isEnabled = true;
			break;
		case WorldMapState.State.MapOpen:	
			isEnabled = true;
			opened();
			break;
		case WorldMapState.State.MapClose:
			isEnabled = true;
			closed();
			break;
			
		case WorldMapState.State.PlayerFocus:
			isEnabled = true;


			// The quest icon follows whether the floor store has any current quest, checked each
			// time the player is focused.
			if(WorldFloorStore.GetInstance().currentQuests.Count>0)
			{
				iconQuest.SetActive(true);
			}
			else
			{
				iconQuest.SetActive(false);
			}
			break;
		case WorldMapState.State.PlayerMoving:
			isEnabled = true;
			break;
		}
	}
	
	public override void OnClicked ()
	{
		base.OnClicked ();
		
		// base.OnClicked runs first, even on a disabled button.
		if(!isEnabled)
			return;
		
		Singleton<UIWindowManager>.Instance.onClickBtn(UIWindowManager.WORLDUI_WINDOWS.MAP);
	}
}


/**
 * Bouton ouvrir les mercenaires
 */
public class BtnTeam : UIBottomBtn
{
	public UISprite lvlup;
	public UISprite lvlup2;
	
	public override void Start()
	{
		base.Start();
		// Both badges are optional and are only touched when both are assigned.
		if(lvlup != null && lvlup2 != null)
		{
			lvlup.gameObject.SetActive(false);
			lvlup2.gameObject.SetActive(false);
		}
	}
	public override void setState(WorldMapState.State state)
	{
		base.setState(state);
		isEnabled = false; 
		
		switch (state) {
		case WorldMapState.State.MapOpen:
		case WorldMapState.State.MapClose:
		case WorldMapState.State.InventoryOpen:
		case WorldMapState.State.InventoryClose:
			isEnabled = true; 
			break;
		case WorldMapState.State.TeamOpen:
			isEnabled = true; 
			opened();
			break;
		case WorldMapState.State.TeamClose:
			isEnabled = true;  
			closed();
			break;
		case WorldMapState.State.PlayerFocus:
			checkLevelUp();
			isEnabled = true; 
			break;
		case WorldMapState.State.PlayerMoving:
			isEnabled = true;  
			break;
		}
	}
	
	public void checkLevelUp()
	{
		// The badges show as soon as one living unit, with lifeCurrent above 0, has level points;
		// dead units with points don't count.
		foreach(Unit unit in Army.GetInstance().units)
		{
			if(unit.levelPoints>0 && unit.lifeCurrent>0)
			{
				if(lvlup != null && lvlup2 != null)
				{
					lvlup.gameObject.SetActive(true);
					lvlup2.gameObject.SetActive(true);
				}
				return;
			}
		}
		if(lvlup != null && lvlup2 != null)
		{
			lvlup.gameObject.SetActive(false);
			lvlup2.gameObject.SetActive(false);
		}
	}
	
	public override void OnClicked ()
	{
		base.OnClicked ();
		
		if (!isEnabled)
			return;
		
		Singleton<UIWindowManager>.Instance.onClickBtn(UIWindowManager.WORLDUI_WINDOWS.MERCENARY);
		// After opening the window, selects the first living unit with level points, if there is
		// one.
		foreach(Unit unit in Army.GetInstance().units)
		{
			if(unit.levelPoints>0 && unit.lifeCurrent > 0)
			{
				UnitySingletonPersistent<UIGame>.Instance.teamWindow.selectUnit(unit);
				break;
			}	
		}
		
		
	}
}

/// <summary>
/// Adds nothing: behaves exactly like BtnTeam.
/// </summary>
public class BtnTeamLvlUp : BtnTeam
{
}
