/*
 * Same vortex dialog as the plain Necropolis entry, except that without the DLC there is no
 * purchase choice, only not ready. Leaving sets the end-quest Necropolis floor and starts
 * QuestFloorNecropolisEndQuest.
 */
using UnityEngine;
using System;

public class EventNecropolisVortexStartEndQuest : EventBuilding
{
    public TilesetLibrary.TILESET tileset;

    public EventNecropolisVortexStartEndQuest()
        : base()
    {
        this.building = EventLibrary.BUILDING.START_VORTEX;
        this.offsetXLabel = 0.73f;
        this.offsetYLabel = 6.9f;
        this.title = TextManager.GetText("story_step_necropolis");
    }

    public override EventLibrary.BUILDING getBuilding()
    {
        // Always resets the field and returns it, without calling the base.
        return this.building = EventLibrary.BUILDING.START_VORTEX;
    }

    public override void dispatch()
    {
        string text = TextManager.GetText("event_vampire_acquire_dlc");
        if (Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis())
        {
            text = TextManager.GetText("event_vampire_enter_dlc");
        }
        UIEventConfig uIEventConfig = new UIEventConfig(this, text, UIEventConfig.SPEAKER.HIDE_BOTH);
        uIEventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        // Without the DLC the dialog's only choice is cancel.
        if (Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis())
        {
            uIEventConfig.addChoice(TextManager.GetText("story_choice_leave"), new System.Action(this.nextFloor));
        }
        uIEventConfig.addChoice(TextManager.GetText("story_choice_notready"), new System.Action(this.cancel));
        UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
        base.dispatch();
    }

    public virtual void nextFloor()
    {
        WorldMapState.GetInstance().changeState(WorldMapState.State.EndMap);
        // Sets the floor store before the quest changes, as the other vortex exits do.
        WorldFloorStore.GetInstance().setNecropolisFloorEndQuest();
        Quest quest = Activator.CreateInstance(typeof(QuestFloorNecropolisEndQuest)) as Quest;
        GuildState.GetInstance().changeQuest(quest);
    }
}
