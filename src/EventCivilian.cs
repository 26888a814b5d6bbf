/*
 * Base for civilian buildings: init registers arrow and rat traps, each with weight 1, and
 * civilian default loot before the EventHouse init runs. The door, floor-loot and chest-loot texts
 * use civilian keys.
 */
using UnityEngine;

[System.Serializable]
public class EventCivilian: EventHouse
{
	public EventCivilian(): base()
	{

	}

	public override EventHouse init()
	{
		traps.addStep(new EventTrapArrow(), 1);
		traps.addStep(new EventTrapRat(), 1);

		lootDefault = new EventLootCivilian();

		return base.init();
	}

	public override string txtOpened()
	{
		return TextManager.GetText ("event_civil_opendoor");
	}

	public override string txtLoot()
	{
		return TextManager.GetText ("event_civil_floorloots");
	}

	public override string txtLootChest()
	{
		return TextManager.GetText ("event_civil_d_chestloots");
	}
}
