/*
 * Sets up a civilian event at a burned house. It adds a search option with its own loot and traps
 * off, and skips the entry step without showing leave. Each dispatch heals the group by 30 while
 * the event is not marked visited.
 */
using UnityEngine;

[System.Serializable]
public class EventDev2 : EventCivilian
{
	public EventDev2()
	{
		title = TextManager.GetText("486f757365");
		building = EventLibrary.BUILDING.BURNED_HOUSE;
		battleTileset = TilesetLibrary.TILESET.INTERIOR;
		autoDispatch = false;
	}
	
	public override void create ()
	{
		addOption( new EventActionSearchDev2().setLoot(new EventLootDev2()).setAllowTrap(false));

		base.create();
		
		actLoot.txtLootCustom = TextManager.GetText("426f792c20796f75277265207269636821");

		actEnter.skip = true;
		actEnter.hasEntered = true;
		actEnter.displayLeave = false;
	}
	
	public override void dispatch ()
	{
		// The heal runs before base.dispatch.
		if (!visited) Army.GetInstance().groupGetHeal(30);
		
		base.dispatch ();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("426f792c20796f75277265207269636821");
	}
}
