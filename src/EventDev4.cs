using UnityEngine;

/// <summary>
/// Sets up a further burned-house event that is not auto-dispatched, with a single trap-free search
/// carrying its own loot. After base.create it sets the loot caption and marks entry as already
/// done, so dispatch skips the intro and the leave choice stays hidden.
/// </summary>
[System.Serializable]
public class EventDev4: EventCivilian
{
	public EventDev4(): base()
	{
		title = TextManager.GetText ("486f757365");
		building = EventLibrary.BUILDING.BURNED_HOUSE;
		battleTileset = TilesetLibrary.TILESET.INTERIOR;
		
		autoDispatch = false;
	}

	public override void create()
	{
		// basic actions
		addOption(new EventActionSearchDev4().setLoot(new EventLootDev4()).setAllowTrap(false));

		base.create();
		
		actLoot.txtLootCustom = TextManager.GetText ("4974277320612073656372657420746f206576657279626f64792e");
		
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
		return TextManager.GetText("4974277320612073656372657420746f206576657279626f64792e");
	}
}

[System.Serializable]
public class EventActionSearchDev4 : EventActionSearch
{
	public EventActionSearchDev4(): base()
	{
		
	}
	
	public override void init()
	{
		name = TextManager.GetText("536561726368");
		elapseMinutes = WorldConfig.timeSearch;
	}
}
