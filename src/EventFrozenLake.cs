/*
 * Base for the frozen lake nature events. Every instance gets the same event ID, building, title
 * and snow/ice tileset, and fights and quests are turned off. A static list of variant types is
 * built once. choose() picks one variant, either at random or at a forced debug index, and creates
 * it by reflection. Rain and night intros reuse the chosen variant's entry text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Each variant subclass's empty constructor still runs this constructor first, so all of them
/// inherit these identity fields and flags.
/// </summary>
[System.Serializable]
public class EventFrozenLake : EventNature
{

    //====================================================
    [NonSerialized]
    [System.Runtime.Serialization.OptionalField]
    [DoNotSerialize]
    public static List<Type> events;
 
    //====================================================
    public EventFrozenLake()
    {
        eventID = EventLibrary.EVT_ID.NATURE_FROZENLAKE;
        building = EventLibrary.BUILDING.FROZEN_LAKE;
        title = TextManager.GetText("event_frozenlake_title");
        tilesetPrefered = TilesetLibrary.TILESET.SNOWICE;

        // events don't have battles atm
        canHaveFight = false;
        canHaveQuest = false;
    }

    //====================================================
    static EventFrozenLake()
    {
        // The static constructor fills the shared list once, before the first use of the type;
        // every subclass reads the same list.
        List<Type> lakeList = new List<Type>();

        lakeList.Add(typeof(EventFrozenLake1));
        lakeList.Add(typeof(EventFrozenLake2));
        lakeList.Add(typeof(EventFrozenLake3));
        lakeList.Add(typeof(EventFrozenLake4));
        events = lakeList;
    }

    //====================================================
    public override EventHouse choose()
    {
        // When indexDebug is -1 or lower, the index is random across the list; otherwise that
        // index is forced. For example, indexDebug = 2 always gives EventFrozenLake3.
        int index = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);
        // Activator.CreateInstance calls the variant's parameterless constructor; the as-cast
        // yields null if the type is not an EventHouse.
        EventHouse evt = System.Activator.CreateInstance(events[index]) as EventHouse;
        return evt;
    }

    //====================================================
    public override string txtIntro()
    {
        return TextManager.GetText("event_frozenlake_intro");
    }

    //====================================================
    public override string txtIntroRain()
    {
        // txtEnter() is overridden in each variant, so on rainy days the intro is the chosen
        // variant's entry text.
        return txtEnter();
    }

    //====================================================
    public override string txtIntroNight()
    {
        return txtEnter();
    }

}
