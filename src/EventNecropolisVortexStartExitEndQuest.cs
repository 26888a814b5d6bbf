/*
 * The exit vortex of the end-quest Necropolis. Leaving ends the map, calls
 * setNecropolisFloorEndEndQuest and starts QuestFloorRuin; not ready cancels.
 */
using UnityEngine;
using System;

public class EventNecropolisVortexStartExitEndQuest : EventBuilding
{
    public TilesetLibrary.TILESET tileset;

    public EventNecropolisVortexStartExitEndQuest()
        : base()
    {
        this.building = EventLibrary.BUILDING.EXIT_VORTEX;
        this.offsetXLabel = 0.73f;
        this.offsetYLabel = 6.9f;
        // The title uses the fixed number 7 rather than a value from the floor store.
        this.title = StringUtils.Format(TextManager.GetText("story_step"), new object[]
		{
			7
		});
    }

    public override EventLibrary.BUILDING getBuilding()
    {
        // Always resets the field to EXIT_VORTEX and returns it.
        return this.building = EventLibrary.BUILDING.EXIT_VORTEX;
    }

    public override void dispatch()
    {
        string text = TextManager.GetText("story_ruin_goto");
        UIEventConfig uIEventConfig = new UIEventConfig(this, text, UIEventConfig.SPEAKER.HIDE_BOTH);
        uIEventConfig.addChoice(TextManager.GetText("story_choice_leave"), new System.Action(this.nextFloor));
        uIEventConfig.addChoice(TextManager.GetText("story_choice_notready"), new System.Action(this.cancel));
        UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
        base.dispatch();
    }

    public virtual void nextFloor()
    {
        WorldMapState.GetInstance().changeState(WorldMapState.State.EndMap);
        // The map state changes first, then the floor store, then the quest.
        WorldFloorStore.GetInstance().setNecropolisFloorEndEndQuest();
        Quest quest = Activator.CreateInstance(typeof(QuestFloorRuin)) as Quest;
        GuildState.GetInstance().changeQuest(quest);
    }
}
