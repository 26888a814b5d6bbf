/*
 * Shows a battle speech line over a unit. Each event method passes a fixed suffix to show, which
 * builds a text key from the unit's portrait name, fetches the text from TextManager and hands it
 * to the unit's UI dialog.
 */
using UnityEngine;

public class BattleDialogManager : Singleton<BattleDialogManager> 
{
	
	public void show(HexaBattleUnit character, string suffix)
	{
		// The key is "fight_" + portrait name + "_" + suffix. For suffix "miss" and portrait name
		// P, the key is "fight_P_miss".
		string finalText = TextManager.GetText("fight_" + UnitUtils.getSpritePortraitName(character.type) + "_" + suffix);
		character.uiUnit.showDialog(finalText);
	}
	
	public void lowHealth(HexaBattleUnit character)
	{
		show(character, "lowhealth");
	}
	
	public void death(HexaBattleUnit character)
	{
		show(character, "death");
	}
	
	public void critical(HexaBattleUnit character)
	{
		show(character, "critical");
	}
	
	public void miss(HexaBattleUnit character)
	{
		show(character, "miss");
	}
	
	public void dodge(HexaBattleUnit character)
	{
		show(character, "dodge");
	}
	
	public void killingBlow(HexaBattleUnit character)
	{
		show(character, "killing_blow");
	}
	
	public void killingSpree(HexaBattleUnit character)
	{
		show(character, "killing_spree");
	}
	
	public void friendlyDamagesInflicted(HexaBattleUnit character)
	{
		show(character, "ff_inflicted");
	}
	
	public void friendlyDamagesDeals(HexaBattleUnit character)
	{
		show(character, "ff_deals");
	}
}
