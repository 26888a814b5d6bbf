/*
 * Runs the exit building on a floor map. Its dialog offers to leave or stay; leaving ends the
 * current map, moves the floor store to the next floor and starts the quest whose type name
 * setNextMap saved. setNextMap must run before nextFloor, because nextFloor rebuilds the quest
 * from that name by reflection. On floor 2 without the full game, dispatch opens a purchase window
 * instead of the dialog.
 */
using UnityEngine;
using System;

public class EventExit : EventBuilding
{
    /// <summary>
    /// Holds Type.ToString() of the quest type, which is the namespace-qualified name without an
    /// assembly. nextFloor turns it back into a type with Type.GetType.
    /// </summary>
    public string nextMap;

    public TilesetLibrary.TILESET tileset;

    public string description;

    public EventExit()
        : base()
    {
        this.building = EventLibrary.BUILDING.EXIT;
        this.offsetXLabel = 0.73f;
        this.offsetYLabel = 6.9f;
    }

    public override EventLibrary.BUILDING getBuilding()
    {
        GameConfig.FloorType floorCurrentType = WorldFloorStore.GetInstance().getFloorCurrentType();
        // The field is overwritten and never set back, so every later call also reports the vortex
        // building.
        if (floorCurrentType == GameConfig.FloorType.Necropolis)
        {
            this.building = EventLibrary.BUILDING.EXIT_VORTEX;
        }
        return base.getBuilding();
    }

    public void setNextMap(System.Type quest)
    {
        this.nextMap = quest.ToString();
        // Floor 8 shows floorID unchanged; every other floor shows floorID + 1. For example,
        // floorID 2 formats the title with 3.
        if (WorldFloorStore.GetInstance().floorCurrent != 8)
        {
            this.title = StringUtils.Format(TextManager.GetText("story_step"), new object[]
			{
				WorldFloorStore.GetInstance().getFloorCurrent().floorID + 1
			});
        }
        else
        {
            this.title = StringUtils.Format(TextManager.GetText("story_step"), new object[]
			{
				WorldFloorStore.GetInstance().getFloorCurrent().floorID
			});
        }
    }

    public override void dispatch()
    {
        // This check runs before the normal dialog. While it holds, the leave/stay choices are
        // never built.
        if (WorldFloorStore.GetInstance().floorCurrent == 2 && !Singleton<PlatformLibrary>.Instance.engine.hasFullGame())
        {
            UnitySingletonPersistent<UIGame>.Instance.windowFullGame.show(new System.Action(() =>
            {
                // Ownership is checked again inside the callback, so a purchase made through the
                // window lets the player go on; otherwise the exit is cancelled.
                if (Singleton<PlatformLibrary>.Instance.engine.hasFullGame())
                    this.nextFloor();
                else
                    this.cancel();
            }));
            // Returning here also skips base.dispatch.
            return;
        }
        string text = this.description;
        UIEventConfig uIEventConfig = new UIEventConfig(this, text, UIEventConfig.SPEAKER.HIDE_BOTH);
        uIEventConfig.addChoice(TextManager.GetText("story_choice_leave"), new System.Action(this.nextFloor));
        uIEventConfig.addChoice(TextManager.GetText("story_choice_notready"), new System.Action(this.cancel));
        UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
        base.dispatch();
    }

    public virtual void nextFloor()
    {
        WorldMapState.GetInstance().changeState(WorldMapState.State.EndMap);
        // Floor 8 does not advance the floor store, which matches the title rule in setNextMap.
        if (WorldFloorStore.GetInstance().floorCurrent != 8)
        {
            WorldFloorStore.GetInstance().setNextFloor();
        }
        // nextMap must resolve through Type.GetType to a Quest type with a public parameterless
        // constructor, or no quest can be built here.
        Quest quest = Activator.CreateInstance(Type.GetType(this.nextMap)) as Quest;
        GuildState.GetInstance().changeQuest(quest);
    }
}
