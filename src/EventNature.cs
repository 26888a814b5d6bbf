/*
 * Base for nature sites: init adds pit and snare traps, each with weight 1, and nature default
 * loot, then defers to EventHouse init. The door and loot messages use nature keys.
 */
using UnityEngine;

[System.Serializable]
public class EventNature: EventHouse
{	
	public EventNature(): base()
	{
		
	}
	
	public override EventHouse init()
	{
		traps.addStep(new EventTrapPit(), 1);
		traps.addStep(new EventTrapSnare(), 1);

		lootDefault = new EventLootNature();
		
		return base.init();
	}
	
	public override string txtOpened()
	{
		return TextManager.GetText ("event_nature_opendoor");
	}

	public override string txtLoot()
	{
		return TextManager.GetText ("event_nature_floorloots");
	}
	
	public override string txtLootChest()
	{
		return TextManager.GetText ("event_nature_d_chestloots");
	}
}
