/*
 * The exit vortex out of the Necropolis. Its dialog offers leave or not ready; leaving ends the
 * map, calls setNecropolisFloorEnd and starts QuestFloorTown.
 */
using UnityEngine;
using System;

public class EventNecropolisVortexStartExit : EventBuilding
{
    public TilesetLibrary.TILESET tileset;

    public EventNecropolisVortexStartExit()
        : base()
    {
        this.building = EventLibrary.BUILDING.EXIT_VORTEX;
        this.offsetXLabel = 0.73f;
        this.offsetYLabel = 6.9f;
        // The title uses the fixed number 3, unlike EventExit, which formats with the floor
        // store's floorID.
        this.title = StringUtils.Format(TextManager.GetText("story_step"), new object[]
		{
			3
		});
    }

    public override EventLibrary.BUILDING getBuilding()
    {
        // Always resets the field to EXIT_VORTEX and returns it.
        return this.building = EventLibrary.BUILDING.EXIT_VORTEX;
    }

    public override void dispatch()
    {
        string text = TextManager.GetText("story_town_goto");
        UIEventConfig uIEventConfig = new UIEventConfig(this, text, UIEventConfig.SPEAKER.HIDE_BOTH);
        uIEventConfig.addChoice(TextManager.GetText("story_choice_leave"), new System.Action(this.nextFloor));
        uIEventConfig.addChoice(TextManager.GetText("story_choice_notready"), new System.Action(this.cancel));
        UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
        base.dispatch();
    }

    public virtual void nextFloor()
    {
        // The map state changes first, then the floor store, then the quest.
        WorldMapState.GetInstance().changeState(WorldMapState.State.EndMap);
        WorldFloorStore.GetInstance().setNecropolisFloorEnd();
        Quest quest = Activator.CreateInstance(typeof(QuestFloorTown)) as Quest;
        GuildState.GetInstance().changeQuest(quest);
    }
}
