/*
 * Sets up the player's home as a house that is not auto-dispatched, offering a trap-free search
 * with starting-position loot. create adds the search before base.create. It then marks entry
 * skipped and done, so dispatch runs the enter action directly. The search is named with the
 * standard key and takes the configured search time.
 */
using UnityEngine;

[System.Serializable]
public class EventSH: EventCivilian
{
	public EventSH(): base()
	{
		title = TextManager.GetText("event_title_heros_house");
		building = EventLibrary.BUILDING.HEROHOUSE;
		battleTileset = TilesetLibrary.TILESET.INTERIOR;

		autoDispatch = false;
	}

	public override void create()
	{
		// basic actions
		addOption(new EventActionSearchHome().setLoot(new EventLootStartPos()).setAllowTrap(false));

		base.create();
		
		actEnter.skip = true;
		actEnter.hasEntered = true;
	}

	public override void dispatch()
	{
		base.dispatch();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("event_playershome_intro");
	}
}

[System.Serializable]
public class EventActionSearchHome : EventActionSearch
{
	public EventActionSearchHome(): base()
	{
		
	}
	
	public override void init()
	{
		name = TextManager.GetText("event_choice_search");
		elapseMinutes = WorldConfig.timeSearch;
	}
}
