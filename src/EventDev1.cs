/*
 * Sets up a burned-house event that is not auto-dispatched and whose only added option is a search
 * with its own loot and traps off. create adds that search before base.create. It then sets the
 * loot caption and marks entry as skipped and done, so dispatch runs the enter action without an
 * intro. Both search action classes set the same name key and the standard search time.
 */
using UnityEngine;

[System.Serializable]
public class EventDev1: EventCivilian
{
	public EventDev1(): base()
	{
		title = TextManager.GetText ("486f757365");
		building = EventLibrary.BUILDING.BURNED_HOUSE;
		battleTileset = TilesetLibrary.TILESET.INTERIOR;
		
		autoDispatch = false;
	}
	
	public override void create()
	{
		// basic actions
		addOption(new EventActionSearchDev1().setLoot(new EventLootDev1()).setAllowTrap(false));
		
		base.create();
		
		actLoot.txtLootCustom = TextManager.GetText ("497427732064616e6765726f757320746f20676f20616c6f6e65212054616b6520746869732e");

		// These flags are set after base.create; at dispatch, hasEntered sends control straight to
		// actEnter.execute, and the leave choice is turned off.
		actEnter.skip = true;
		actEnter.hasEntered = true;
		actEnter.displayLeave = false;
	}
	
	public override void dispatch()
	{
		base.dispatch();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("497427732064616e6765726f757320746f20676f20616c6f6e65212054616b6520746869732e");
	}
}

[System.Serializable]
public class EventActionSearchDev1 : EventActionSearch
{
	public EventActionSearchDev1(): base()
	{
		
	}
	
	public override void init()
	{
		name = TextManager.GetText("536561726368");
		elapseMinutes = WorldConfig.timeSearch;
	}
}

[System.Serializable]
public class EventActionSearchDev2 : EventActionSearch
{
	public EventActionSearchDev2(): base()
	{
		
	}
	
	public override void init()
	{
		name = TextManager.GetText("536561726368");
		elapseMinutes = WorldConfig.timeSearch;
	}
}
