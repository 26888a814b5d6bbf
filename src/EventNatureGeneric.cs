/*
 * Chooses and presents natural sites such as caverns. The constructor installs the static lists of
 * sixteen event types and two quest types and sets the event ID, cavern tileset and fight flag.
 * choose instantiates one random event type and, when the floor allows a quest, embeds a random
 * quest in it as its fight. The building kind follows the current floor type, and getTileset and
 * getTitle both derive from getBuilding, so the tileset and title track the floor.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventNatureGeneric : EventNature
{
    /// <summary>
    /// Both lists are static and excluded from serialization. The constructor refills them on each
    /// new instance.
    /// </summary>
    [NonSerialized, DoNotSerialize]
    public static List<Type> events;
    [NonSerialized, DoNotSerialize]
    public static List<Type> quests;

    public EventNatureGeneric() : base()
    {
        List<Type> e = new List<Type>();
        e.Add(typeof(EventNatureGeneric1));
        e.Add(typeof(EventNatureGeneric2));
        e.Add(typeof(EventNatureGeneric5));
        e.Add(typeof(EventNatureGeneric6));
        e.Add(typeof(EventNatureGeneric7));
        e.Add(typeof(EventNatureGeneric8));
        e.Add(typeof(EventNatureGeneric9));
        e.Add(typeof(EventNatureGeneric10));
        e.Add(typeof(EventNatureGeneric12));
        e.Add(typeof(EventNatureGeneric13));
        e.Add(typeof(EventNatureGeneric14));
        e.Add(typeof(EventNatureGeneric15));
        e.Add(typeof(EventNatureGeneric17));
        e.Add(typeof(EventNatureGeneric18));
        e.Add(typeof(EventNatureGeneric19));
        e.Add(typeof(EventNatureGeneric20));
        EventNatureGeneric.events = e;

        e = new List<Type>();
        e.Add(typeof(EventNatureGenericListQuest1));
        e.Add(typeof(EventNatureGenericListQuest2));
        EventNatureGeneric.quests = e;

        // Identity and battle setup for this site: the event ID, the cavern interior battle
        // tileset, and the flag allowing a fight.
        this.eventID = EventLibrary.EVT_ID.NATURE_GENERIC;
        this.battleTileset = TilesetLibrary.TILESET.CAVERN_INTERIOR;
        this.canHaveFight = true;

    }

    public override EventHouse choose()
    {
        // An indexDebug above -1 forces a specific event. Otherwise RandomConfig.Range over 0 to
        // the list count picks one.
        int index = (this.indexDebug > -1 ? this.indexDebug : RandomConfig.Range(0, EventNatureGeneric.events.Count));
        EventHouse eh = Activator.CreateInstance(EventNatureGeneric.events[index]) as EventHouse;
        // When the floor accepts a quest here, the chosen event is flagged as having a fight and a
        // random quest is wired in both ways: the quest points back to the building, and it sits
        // in the event's evtFight slot.
        if (WorldFloorStore.GetInstance().canBeQuest(this))
        {
            eh.hasFight = true;
            EventQuest q = Activator.CreateInstance(EventNatureGeneric.quests[RandomConfig.Range(0, EventNatureGeneric.quests.Count)]) as EventQuest;
            q.isInBuilding = true;
            q.building = eh;
            eh.evtFight = q;
        }
        return eh;
    }

    public override EventLibrary.BUILDING getBuilding()
    {
        // Only Campaign, Mountain, Ruin and Castle set building. Any other floor type keeps the
        // previous value when base.getBuilding runs.
        switch (WorldFloorStore.GetInstance().getFloorCurrentType())
        {
            case GameConfig.FloorType.Campaign:
                this.building = EventLibrary.BUILDING.CAVERN;
                break;
            case GameConfig.FloorType.Mountain:
                this.building = EventLibrary.BUILDING.SNOWY_CAVERN;
                break;
            case GameConfig.FloorType.Ruin:
            case GameConfig.FloorType.Castle:
                this.building = EventLibrary.BUILDING.CAVE;
                break;
        }
        return base.getBuilding();
    }

    public override TilesetLibrary.TILESET getTileset()
    {
        // default is stacked with CAVERN and CAVE, so every building except SNOWY_CAVERN uses the
        // base tileset. For example, a Mountain floor gives SNOWY_CAVERN and therefore SNOWICE.
        switch (this.getBuilding())
        {
            default:
            case EventLibrary.BUILDING.CAVERN:
            case EventLibrary.BUILDING.CAVE:
                return base.getTileset();
            case EventLibrary.BUILDING.SNOWY_CAVERN:
                return TilesetLibrary.TILESET.SNOWICE;
        }
    }

    public override string getTitle()
    {
        // The title field is set for the three known buildings before base.getTitle returns. Any
        // other building keeps whatever title was set earlier.
        switch (this.getBuilding())
        {
            case EventLibrary.BUILDING.CAVERN:
                title = TextManager.GetText("event_title_cavern");
                break;
            case EventLibrary.BUILDING.SNOWY_CAVERN:
                title = TextManager.GetText("event_title_snowycavern");
                break;
            case EventLibrary.BUILDING.CAVE:
                title = TextManager.GetText("event_title_cave");
                break;
        }
        return base.getTitle();
    }

    public override string txtIntro()
    {
        return TextManager.GetText("event_gennat_intro");
    }

    /// <summary>
    /// The rain and night variants use their own intro keys, next to the default intro above.
    /// </summary>
    public override string txtIntroRain()
    {
        return TextManager.GetText("event_gennat_introrain");
    }

    public override string txtIntroNight()
    {
        return TextManager.GetText("event_gennat_intronight");
    }
}
