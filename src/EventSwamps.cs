/*
 * Picks one of nine swamp event variants and holds the settings they share. Each subclass
 * constructor implicitly runs this constructor. Every construction therefore rebuilds the shared
 * static list of variant types and resets the event id, battle tileset and fight flag. choose then
 * creates a new variant from that list, either the one forced by indexDebug or a random one. The
 * title and building getters write their swamp values into inherited fields before deferring to
 * the base implementation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.SerializableAttribute]
public class EventSwamps : EventNature
{
    [System.NonSerializedAttribute()]
    [DoNotSerialize()]
    public static List<Type> events;

    public EventSwamps()
    {
        List<Type> tmp = new List<Type>();
        tmp.Add(typeof(EventSwamps1));
        tmp.Add(typeof(EventSwamps2));
        tmp.Add(typeof(EventSwamps3));
        tmp.Add(typeof(EventSwamps4));
        tmp.Add(typeof(EventSwamps5));
        tmp.Add(typeof(EventSwamps6));
        tmp.Add(typeof(EventSwamps7));
        tmp.Add(typeof(EventSwamps8));
        tmp.Add(typeof(EventSwamps9));
        events = tmp;
        this.eventID = EventLibrary.EVT_ID.NECRO_SWAMPS;
        this.battleTileset = TilesetLibrary.TILESET.CAVERN_INTERIOR;
        this.canHaveFight = true;
    }

    public override EventHouse choose()
    {
        // When indexDebug is zero or more it is used directly and must be a valid index, 0 to 8
        // for the nine entries. Otherwise RandomConfig picks an index over the list's count.
        int index = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);
        // Activator runs the chosen type's parameterless constructor, which runs this class's
        // constructor again and rebuilds the static list.
        EventHouse h = Activator.CreateInstance(events[index]) as EventHouse;
        return h;
    }

    public override EventLibrary.BUILDING getBuilding()
    {
        // The field is assigned before the base call so the base getter returns the swamp
        // building.
        building = EventLibrary.BUILDING.NECRO_SWAMPS;
        return base.getBuilding();
    }

    public override string getTitle()
    {
        // The localized title is stored in the inherited field first, so the base getter returns
        // it.
        title = TextManager.GetText("event_swamps_name");
        return base.getTitle();
    }

    public override string txtIntro()
    {
        return TextManager.GetText("event_swamps_intro");
    }

    public override string txtIntroRain()
    {
        // Rain and night intros reuse the plain intro key, so weather and time of day do not
        // change the text.
        return TextManager.GetText("event_swamps_intro");
    }

    public override string txtIntroNight()
    {
        return TextManager.GetText("event_swamps_intro");
    }
}
