using UnityEngine;

/// <summary>
/// Sets up another burned-house event that is not auto-dispatched and offers a trap-free search
/// with its own loot. create adds the search first, then sets the loot caption and marks entry as
/// skipped and done. As a result, dispatch goes straight to the enter action.
/// </summary>
[System.Serializable]
public class EventDev3: EventCivilian
{
	public EventDev3(): base()
	{
		title = TextManager.GetText ("486f757365");
		building = EventLibrary.BUILDING.BURNED_HOUSE;
		battleTileset = TilesetLibrary.TILESET.INTERIOR;
		
		autoDispatch = false;
	}
	
	public override void create()
	{
		// basic actions
		addOption(new EventActionSearchDev3().setLoot(new EventLootDev3()).setAllowTrap(false));
		
		base.create();
		
		actLoot.txtLootCustom = TextManager.GetText ("4d6173746572207573696e6720697420616e6420796f752063616e206861766520746869732e");
		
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
		return TextManager.GetText("4d6173746572207573696e6720697420616e6420796f752063616e206861766520746869732e");
	}
}

[System.Serializable]
public class EventActionSearchDev3 : EventActionSearch
{
	public EventActionSearchDev3(): base()
	{
		
	}
	
	/// <summary>
	/// Gives the search its name text and the standard search duration from WorldConfig.
	/// </summary>
	public override void init()
	{
		name = TextManager.GetText("536561726368");
		elapseMinutes = WorldConfig.timeSearch;
	}
}
