/*
 * Defines the castle building and its three variants. init skips the enter step, and disIntro
 * shows a menu with an "audience" choice that leads on to disOutside, plus a cancel option.
 * choose() builds one variant from the static list.
 */
using System.Collections.Generic;
using System;

[System.Serializable]
public class EventCastle : EventHouse
{
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<Type> events = new List<Type>{
		typeof(EventCastle1),
		typeof(EventCastle2),
		typeof(EventCastle3),
	};
		
    public EventCastle()
    {
        eventID = EventLibrary.EVT_ID.CASTLE;
        building = EventLibrary.BUILDING.CASTLE_NEUTRAL;
        title = TextManager.GetText("event_castle_title");
        battleTileset = TilesetLibrary.TILESET.CASTLE_INTERIOR;
    }

	override
	public EventHouse init()
	{
		// Set before base.init so that the enter step is skipped and the custom disIntro menu is
		// used.
		actEnter.skip = true;
		return base.init();
	}
	
	override
	public EventHouse choose()
	{
		// If indexDebug > -1, that index forces a variant. Otherwise RandomConfig.Range(0, 3) over
		// the list picks one.
		int type = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);
		EventHouse evt = Activator.CreateInstance(events[type]) as EventHouse;
				
		return evt;
	}

	override
	public void disIntro()
	{
		UIEventConfig upd = new UIEventConfig(this);
		upd.txtDescription = txtIntro();
		// Choosing the audience calls disOutside. addOptCancelEvt adds the way out of the event.
		upd.addChoice(TextManager.GetText("event_choice_require_audience"), disOutside);
		upd.addOptCancelEvt();
		UnitySingletonPersistent<UIGame>.Instance.display(upd);
	}

	override
	public string txtIntro() {
		return TextManager.GetText("event_castle_intro");
	}
}
