/*
 * Base for military buildings: init registers harrow and ram traps with weight 1 each and military
 * default loot before EventHouse init runs. The door and loot texts use military keys.
 */
using UnityEngine;

[System.Serializable]
public class EventMilitary: EventHouse
{
	public EventMilitary(): base()
	{

	}
	
	public override EventHouse init()
	{
		traps.addStep(new EventTrapHarrow(), 1);
		traps.addStep(new EventTrapRam(), 1);

		lootDefault = new EventLootMilitary();

		return base.init();
	}
	
	public override string txtOpened()
	{
		return TextManager.GetText ("event_military_opendoor");
	}

	public override string txtLoot()
	{
		return TextManager.GetText ("event_military_floorloots");
	}
	
	public override string txtLootChest()
	{
		return TextManager.GetText ("event_military_d_chestloots");
	}
}
