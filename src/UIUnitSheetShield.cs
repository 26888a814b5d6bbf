/*
 * Display-only shield for the unit sheet: hover and click do nothing. refresh sets only the name
 * and portrait, using the plain sprite when enabled and the -select sprite otherwise; the
 * parameterless refresh passes false.
 */
using UnityEngine;


public class UIUnitSheetShield : UIUnitShield
{
	public override void refresh()
	{
		refresh(false);
	}
	
	public void refresh(bool isEnabled)
	{
		if(unitType==BattleConfig.UnitType.None)
		{
			nameLbl.text = "?";
			portrait.spriteName = "shield-random";
		}
		else
		{
			nameLbl.text = UnitUtils.getUnitName(unitType);
			
			string nameTxt = UnitUtils.getSpriteShieldName(unitType);
			
			if(isEnabled)
			{
				portrait.spriteName = nameTxt;
			}
			else
			{
				portrait.spriteName = nameTxt+"-select";
			}
		}
	}
	
	protected override void OnHover (bool isOver)
	{
		
	}
	
	public override void OnClicked ()
	{
		
	}
}
