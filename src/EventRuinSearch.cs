/*
 * Picks which search ruin to spawn from a type list, steering toward the trade encounter when the
 * current floor has too few merchants.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class EventRuinSearch : EventRuinGeneric
{
	public EventRuinSearch()
	{	        
		// Listing a type twice gives it two slots; indices 4 and 5 both hold EventRuinGeneric21,
		// the trade encounter.
		List<Type> ls = new List<Type>();
		ls.Add(typeof(EventRuinGeneric10));
		ls.Add(typeof(EventRuinGeneric10));
		ls.Add(typeof(EventRuinGeneric13));
		ls.Add(typeof(EventRuinGeneric14));
		ls.Add(typeof(EventRuinGeneric21));
		ls.Add(typeof(EventRuinGeneric21));
		events = ls;
		canHaveFight =  true;
		canHaveQuest = false;
	}
	public override EventHouse init()
    {
        return base.init();
    }
	public override EventHouse choose()
    {
		int rand = 0;
		
			// Past floor 1 with fewer merchants than WorldConfig.nbMinimumMerchant, the draw
			// starts at events.Count - 2, which is index 4 with these six entries; otherwise it
			// starts at 0.
			if (WorldFloorStore.GetInstance().getFloorCurrent().floorID > 1 && WorldFloorStore.GetInstance().getFloorCurrent().nbMerchant< WorldConfig.nbMinimumMerchant)
			{
				rand = RandomConfig.Range (events.Count - 2, events.Count);
			} 
			else
			{
				rand = RandomConfig.Range (0, 4);
			}

		EventHouse result = Activator.CreateInstance(events[rand]) as EventHouse;
		// An index above 3 is the trade encounter, so the floor's merchant count goes up.
		if (rand > 3)
		{
			WorldFloorStore.GetInstance().getFloorCurrent().nbMerchant++;
		}
        return result;
    }
}
