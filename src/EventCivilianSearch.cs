using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class EventCivilianSearch : EventCivilianGeneric
{
	/// <summary>
	/// Duplicate entries weight the draw. The last two entries are the merchant event 9.
	/// </summary>
	public EventCivilianSearch()
	{
		List<Type> ls = new List<Type>();
		ls.Add(typeof(EventCivilianGeneric1));
		ls.Add(typeof(EventCivilianGeneric2));
		ls.Add(typeof(EventCivilianGeneric3));
		ls.Add(typeof(EventCivilianGeneric4));
		ls.Add(typeof(EventCivilianGeneric9));
		ls.Add(typeof(EventCivilianGeneric9));
		events = ls;
		canHaveFight = true;
		canHaveQuest = false;
	}
	public override EventHouse choose()
	{
		int rand = 0;

		// Past floor 1, with fewer merchants than the configured minimum, only the last two
		// entries can be drawn.
		if (WorldFloorStore.GetInstance().getFloorCurrent().floorID > 1 && WorldFloorStore.GetInstance().getFloorCurrent().nbMerchant < WorldConfig.nbMinimumMerchant)
		{
			rand = RandomConfig.Range(events.Count - 2, events.Count);
		}
		else
		{
			// Otherwise the draw covers indices 0 to 3 of the list.
			rand = RandomConfig.Range(0, 4);
		}

		EventHouse result = Activator.CreateInstance(events[rand]) as EventHouse;
		// Indices above 3 are event 9, so they count toward this floor's merchant total.
		if (rand > 3)
		{
			WorldFloorStore.GetInstance().getFloorCurrent().nbMerchant++;
		}
		return result;
	}
}
