/*
 * Base for ruins: init registers rat and timber traps, each with weight 1, and ruin default loot
 * before EventHouse init. The opening and loot texts use ruin keys.
 */
using UnityEngine;

[System.Serializable]
public class EventRuin: EventHouse
{
	public EventRuin(): base()
	{
		
	}
	
	public override EventHouse init()
	{
		traps.addStep(new EventTrapRat2(), 1);
		traps.addStep(new EventTrapTimber(), 1);

		lootDefault = new EventLootRuin();
		
		return base.init();
	}
	
	public override string txtOpened()
	{
		return TextManager.GetText ("event_ruin_opendoor");
	}

	public override string txtLoot()
	{
		return TextManager.GetText ("event_ruin_floorloots");
	}
	
	public override string txtLootChest()
	{
		return TextManager.GetText ("event_ruin_d_chestloots");
	}
}
