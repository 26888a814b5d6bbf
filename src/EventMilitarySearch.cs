/*
 * Picks which military event a search spawns, from a list of event types that the constructor
 * installs into the shared static EventMilitaryGeneric.events. The last two entries both name
 * EventMilitaryGeneric19, the merchant stop. choose draws from those two when the current floor is
 * past the first and has fewer merchants than the configured minimum, and counts each such pick.
 * Otherwise it draws with RandomConfig.Range(0, 4).
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventMilitarySearch : EventMilitaryGeneric
{
    public EventMilitarySearch()
    {
        List<Type> l = new List<Type>();
        l.Add(typeof(EventMilitaryGeneric9));
        l.Add(typeof(EventMilitaryGeneric10));
        l.Add(typeof(EventMilitaryGeneric11));
        l.Add(typeof(EventMilitaryGeneric12));
        l.Add(typeof(EventMilitaryGeneric19));
        l.Add(typeof(EventMilitaryGeneric19));
        // The assignment replaces the shared static list, so choose below and any other reader of
        // EventMilitaryGeneric.events see these six types.
        EventMilitaryGeneric.events = l;
        this.canHaveFight = true;
        this.canHaveQuest = false;
    }

    public override EventHouse init()
    {
        return base.init();
    }

    public override EventHouse choose()
    {
        int index = 0;
        if (WorldFloorStore.GetInstance().getFloorCurrent().floorID > 1 && WorldFloorStore.GetInstance().getFloorCurrent().nbMerchant < WorldConfig.nbMinimumMerchant)
        {
            // With six entries this is RandomConfig.Range(4, 6), whose range covers the two
            // EventMilitaryGeneric19 slots.
            index = RandomConfig.Range(EventMilitaryGeneric.events.Count - 2, EventMilitaryGeneric.events.Count);
        }
        else
        {
            index = RandomConfig.Range(0, 4);
        }
        EventHouse e = Activator.CreateInstance(events[index]) as EventHouse;
        // Indices 4 and 5 hold the merchant event, so the floor's merchant count grows only for
        // those picks.
        if (index > 3)
        {
            WorldFloorStore.GetInstance().getFloorCurrent().nbMerchant++;
        }
        return e;
    }
}
