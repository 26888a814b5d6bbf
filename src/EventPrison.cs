/*
 * Base for the prison military events. Every instance gets the prison ID and building, an interior
 * battle tileset and the prison title, and fights and quests are off. A static list of five prison
 * variants is built once. choose() creates one of them by reflection, at random or at a debug
 * index. Rain and night intros fall back to the variant's entry text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

//====================================================
[System.Serializable]
public class EventPrison : EventMilitary
{

    //====================================================
    [NonSerialized]
    [DoNotSerialize]
    public static List<Type> events;

    //====================================================
    public EventPrison()
    {
        eventID = EventLibrary.EVT_ID.MILITARY_PRISON;
        building = EventLibrary.BUILDING.PRISON;
        // Sets battleTileset rather than the tilesetPrefered the nature bases use, so prison
        // fights take place on the interior tileset.
        battleTileset = TilesetLibrary.TILESET.INTERIOR;
        title = TextManager.GetText("event_prison_title");

        // events don't have battles atm
        canHaveFight = false;
        canHaveQuest = false;
    }

    //====================================================
    static EventPrison()
    {
        // Filled once by the static constructor; the index order maps to EventPrison1 through
        // EventPrison5.
        List<Type> prisonList = new List<Type>();

        prisonList.Add(typeof(EventPrison1));
        prisonList.Add(typeof(EventPrison2));
        prisonList.Add(typeof(EventPrison3));
        prisonList.Add(typeof(EventPrison4));
        prisonList.Add(typeof(EventPrison5));
        events = prisonList;
    }

    //====================================================
    public override EventHouse choose()
    {
        // A forced indexDebug wins over the random pick; for example, indexDebug = 4 creates
        // EventPrison5.
        int index = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);
        EventHouse evt = System.Activator.CreateInstance(events[index]) as EventHouse;
        return evt;
    }

    //====================================================
    public override string txtIntro()
    {
        return TextManager.GetText("event_prison_intro");
    }

    //====================================================
    public override string txtIntroRain()
    {
        return txtEnter();
    }

    //====================================================
    public override string txtIntroNight()
    {
        return txtEnter();
    }

}
