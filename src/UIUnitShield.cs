/*
 * Unit shield button used by the team window, the item picker and the guild mercenary window.
 * refresh, blur and focus choose which sprite suffix the button states and the portrait use. Hover
 * raises and enlarges the shield unless it is focused or has no type, and selectShield does the
 * same across all of the item picker's shields at once. OnClicked routes each click by context.
 */
using System;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;



public class UIUnitShield : Button
{
	[System.NonSerialized]
	public BattleConfig.UnitType unitType;
	public UILabel nameLbl;
	public UISprite portrait;
	
	private bool isFocused;

	/// <summary>
	/// Portrait depth to restore when the shield stops being raised; it is first taken in Awake.
	/// </summary>
	private int depthOld = -1;
	public override void Awake ()
	{
		base.Awake();
		depthOld = portrait.depth;
	}
	
	public virtual void refresh ()
	{
		if (unitType == BattleConfig.UnitType.None) {
			nameLbl.text = "?";
			string nameTxt = "shield-random";
			// With no unit type, every button state shows the random shield, so hover and press
			// change nothing visible.
			btn.normalSprite = nameTxt;
			btn.hoverSprite = nameTxt;
			btn.pressedSprite = nameTxt;
			btn.disabledSprite = nameTxt;
			portrait.spriteName = nameTxt;
		} else {
			nameLbl.text = UnitUtils.getUnitName(unitType);
			blur();
		}
	}
	
	public virtual void blur()
	{
		isFocused = false;
		string nameTxt = UnitUtils.getSpriteShieldName(unitType);
		// Kills any hover tween and resets the scale so the shield doesn't stay enlarged after its
		// sprites change.
		HOTween.Kill(transform);
		transform.localScale = Vector3.one;
		
		btn.normalSprite = nameTxt;
		// Unfocused shields highlight on hover and press and turn grey when disabled.
		btn.hoverSprite = nameTxt+"-highlight";
		btn.pressedSprite = nameTxt+"-highlight";
		btn.disabledSprite = nameTxt+"-grey";
		
		portrait.spriteName = nameTxt;
	}

	public virtual void focus()
	{
		isFocused = true;
		string nameTxt = UnitUtils.getSpriteShieldName(unitType);
		HOTween.Kill(transform);
		transform.localScale = Vector3.one;
		
		// A focused shield shows the select sprite in every state.
		btn.normalSprite = nameTxt+"-select";
		btn.hoverSprite = nameTxt+"-select";
		btn.pressedSprite =nameTxt+"-select";
		btn.disabledSprite = nameTxt+"-select";
		
		portrait.spriteName = nameTxt+"-select";
	}
	
	protected override void OnHover (bool isOver)
	{
		if (unitType == BattleConfig.UnitType.None)
			return;
		
		if(isFocused)
			return;

		base.OnHover(isOver);

		if (isOver) {
			depthOld = portrait.depth;
			// Raises the portrait to depth 200, with the label one above it, so the shield scaled
			// to 1.05 draws over its neighbours; hover exit restores depthOld.
			portrait.depth = 200;
			nameLbl.depth = portrait.depth+1;

			TweenParms paramsProps = new TweenParms();
			paramsProps.Prop("localScale",Vector3.one*1.05f);
			paramsProps.Ease(EaseType.EaseInSine);
			HOTween.To(transform,  0.1f,paramsProps);		
		} else {

			portrait.depth = depthOld;
			nameLbl.depth = portrait.depth+1;
		
			TweenParms paramsProps = new TweenParms();
			paramsProps.Prop("localScale",Vector3.one);
			paramsProps.Ease(EaseType.EaseInSine);
			HOTween.To(transform,  0.1f,paramsProps);		
		}
	}
	
	public void selectShield()
	{
		if(!GameConfig.inGame)
			return;


		// Enlarges this shield and returns every other shield in the item picker to its saved
		// depth and normal scale.
		foreach (UIUnitShield shield in UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.description.shields)
		{
			if(shield==this)
			{
				depthOld = portrait.depth;
				portrait.depth = 200;
				nameLbl.depth = portrait.depth+1;
				
				TweenParms paramsProps = new TweenParms();
				paramsProps.Prop("localScale",Vector3.one*1.05f);
				paramsProps.Ease(EaseType.EaseInSine);
				HOTween.To(transform,  0.1f,paramsProps);
				
			}
			else
			{
				shield.portrait.depth = shield.depthOld;
				shield.nameLbl.depth = shield.portrait.depth+1;
				
				TweenParms paramsProps = new TweenParms();
				paramsProps.Prop("localScale",Vector3.one);
				paramsProps.Ease(EaseType.EaseInSine);
				HOTween.To(shield.transform,  0.1f,paramsProps);
				
			}
			
		}
	}
	
	/// <summary>
	/// This empty override means the base press handling does not run.
	/// </summary>
	protected override void OnPress (bool isDown)
	{
	}
	
	public override void OnClicked ()
	{
		base.OnClicked();
		
		// In game, a shield of the team window selects its unit, and one of the item picker uses
		// the selected item on its unit.
		if(GameConfig.inGame)
		{
			if(UnitySingletonPersistent<UIGame>.Instance.teamWindow.shields.Contains(this))
				UnitySingletonPersistent<UIGame>.Instance.teamWindow.selectUnit(Army.GetInstance().getUnit(unitType));
			else if(UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.description.shields.Contains(this))
				UnitySingletonPersistent<UIGame>.Instance.inventoryWindow.description.use(unitType);
			return;
		}

		// In the guild, clicks only do something in the Mercenaries state; they then open variant 0
		// of this type.
		if(GuildState.GetInstance().currentState!=GuildState.State.Mercenaries)
			return;

		if (unitType == BattleConfig.UnitType.None)
			return;
		
		Singleton<UIWindowMercenaries>.Instance.clickButton(unitType,0);
		
		
	}
}
