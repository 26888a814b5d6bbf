/*
 * Bottom-bar buttons built on the shared Button class. UIBottomBtn swaps its normal sprite to mark
 * its panel as open and disables itself in blocking map states. The two small subclasses below act
 * on a click only while enabled: one toggles the in-game menu and one dispatches a new battle
 * tutorial event.
 */
using UnityEngine;


/**
 * Class mère pour les bouton de la nav
 */
public class UIBottomBtn : Button
{

	public string spriteNormal = string.Empty;
	public string spriteHover = string.Empty;

	public override void Awake()
	{
		base.Awake();
		// Cached once so opened and closed can swap the normal sprite and restore it later.
		spriteNormal = btn.normalSprite;
		spriteHover = btn.hoverSprite;
	}
	
	public override void setState(WorldMapState.State state)
	{
		base.setState(state);
		switch (state) {
		
		
		
		//if the king call or merchand openned, desable button
		case WorldMapState.State.RestSleep:
		case WorldMapState.State.MerchantOpen:
		case WorldMapState.State.EnemyRush:
		case WorldMapState.State.EventStart:
			isEnabled = false;
			break;
		case WorldMapState.State.RestOpen:
			isEnabled = false;
			break;
		}
	}
	
	public void opened()
	{
		// Resets the bar's map and team buttons first, so the highlight moves to this one.
		UnitySingletonPersistent<UIGame>.Instance.bottomBar.closeAll();
		
		btn.normalSprite = spriteHover;
		target.spriteName = btn.normalSprite;
	}
	
	public void closed()
	{
		btn.normalSprite =spriteNormal;
		target.spriteName = btn.normalSprite;
	}
	
}


public class BtnSaveAndQuit : Button
{	
	public override void OnClicked()
	{
		
		if(!isEnabled)
			return;
		
		UnitySingletonPersistent<UIMenuIngame>.Instance.toggle();
		
	}
}

public class BtnTutoBattle : ButtonBump
{	
	public override void OnClicked()
	{
		
		if(!isEnabled)
			return;
		
		HexaEvent evt = new EventNPCTutoBattle();
		evt.dispatch();
	}
}
