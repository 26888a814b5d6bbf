/*
 * Chooses a nature search event, weighted toward EventNatureGeneric4. It steers the pick to the
 * EventNatureGeneric16 merchant event when a floor beyond the first has too few merchants.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventNatureSearch : EventNatureGeneric
{
	public EventNatureSearch()
	{
		// events is the shared static list of EventNatureGeneric, so constructing this class
		// replaces it for every reader.
		events = new List<System.Type> ();
		events.Add(typeof(EventNatureGeneric3));
		events.Add(typeof(EventNatureGeneric4));
		events.Add(typeof(EventNatureGeneric4));
		events.Add(typeof(EventNatureGeneric4));
		events.Add(typeof(EventNatureGeneric16));
		events.Add(typeof(EventNatureGeneric16));

		canHaveFight = true;
		canHaveQuest = false;
	}
	
	override public EventHouse init()
	{
		return base.init();
	}
	
	override public EventHouse choose()
	{
		var index = 0;
		if (WorldFloorStore.GetInstance().getFloorCurrent().floorID > 1 &&
		    WorldFloorStore.GetInstance().getFloorCurrent().nbMerchant < WorldConfig.nbMinimumMerchant)
			index = RandomConfig.Range(EventNatureGeneric.events.Count-2, EventNatureGeneric.events.Count);
		else
			index = RandomConfig.Range(0, 4);
		var ret = Activator.CreateInstance(EventNatureGeneric.events[index]) as EventHouse;
		// Indices above 3 hold EventNatureGeneric16, so only those picks count toward the floor's
		// merchant total.
		if (index > 3)
			WorldFloorStore.GetInstance().getFloorCurrent().nbMerchant++;
		return ret;
	}
}
