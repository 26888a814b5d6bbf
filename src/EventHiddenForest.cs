/*
 * Base for the hidden forest nature events, following the same pattern as the frozen lake base.
 * Every instance gets the hidden forest ID, building, title and forest tileset, and fights and
 * quests are off. A static list of five variant types is built once. choose() creates one of them
 * at random, or at a debug index. Rain and night intros reuse the variant's entry text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class EventHiddenForest : EventNature
{
    //====================================================
    [NonSerialized]
    [DoNotSerialize]
    [System.Runtime.Serialization.OptionalField]
    public static List<Type> events;

    //====================================================
    public EventHiddenForest()
    {
        // Runs first for every variant through the implicit base-constructor call, so subclasses
        // only need to add options and texts.
        eventID = EventLibrary.EVT_ID.NATURE_HIDDENFOREST;
        building = EventLibrary.BUILDING.HIDDEN_FOREST;
        title = TextManager.GetText("event_hiddenforest_title");
        tilesetPrefered = TilesetLibrary.TILESET.FOREST;

        // events don't have battles atm
        canHaveFight = false;
        canHaveQuest = false;
    }


    //====================================================
    static EventHiddenForest()
    {
        // Built once by the static constructor and shared by all instances; the list order sets
        // which index maps to which variant.
        List<Type> foretList = new List<Type>();

        foretList.Add(typeof(EventHiddenForest1));
        foretList.Add(typeof(EventHiddenForest2));
        foretList.Add(typeof(EventHiddenForest3));
        foretList.Add(typeof(EventHiddenForest4));
        foretList.Add(typeof(EventHiddenForest5));
        events = foretList;
    }

    //====================================================
    public override EventHouse choose()
    {
        // An indexDebug of -1 or lower means random; for example, indexDebug = 0 always creates
        // EventHiddenForest1.
        int index = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);
        EventHouse evt = System.Activator.CreateInstance(events[index]) as EventHouse;
        return evt;
    }

    //====================================================
    public override string txtIntro()
    {
        return TextManager.GetText("event_hiddenforest_intro");
    }

    //====================================================
    public override string txtIntroRain()
    {
        // Returns the overridden txtEnter(), so a rainy intro shows the chosen variant's entry
        // text rather than a dedicated rain text.
        return txtEnter();
    }

    //====================================================
    public override string txtIntroNight()
    {
        return txtEnter();
    }
}
