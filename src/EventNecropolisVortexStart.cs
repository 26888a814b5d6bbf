/*
 * The entry vortex into the Necropolis. dispatch builds its text and choices from DLC ownership.
 * With the DLC, leaving ends the map, switches the floor store to the Necropolis floor and starts
 * QuestFloorNecropolis. Without it, a purchase choice opens the DLC window, whose callback
 * restores the in-game event controls and runs dispatch again, so the dialog is rebuilt with the
 * new ownership. Not ready cancels in both cases.
 */
using UnityEngine;
using System;

public class EventNecropolisVortexStart : EventBuilding
{
    public TilesetLibrary.TILESET tileset;

    public EventNecropolisVortexStart()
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
        // Starts with the purchase text and swaps it when the DLC is owned.
        string text = TextManager.GetText("event_vampire_acquire_dlc");
        if (Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis())
        {
            text = TextManager.GetText("event_vampire_enter_dlc");
        }
        UIEventConfig uIEventConfig = new UIEventConfig(this, text, UIEventConfig.SPEAKER.HIDE_BOTH);
        uIEventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        if (Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis())
        {
            uIEventConfig.addChoice(TextManager.GetText("story_choice_leave"), new System.Action(this.nextFloor));
        }
        else
        {
            uIEventConfig.addChoice(TextManager.GetText("event_choice_get_dlc"), new System.Action(() =>
            {
                UnitySingletonPersistent<UIGame>.Instance.windowDLCNecropolis.show(new System.Action(() =>
                {
                    // Controls return to the event interface before the dialog is shown again.
                    Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameEvent);
                    this.dispatch();
                }));
            }));
        }
        uIEventConfig.addChoice(TextManager.GetText("story_choice_notready"), new System.Action(this.cancel));
        UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
        base.dispatch();
    }

    public virtual void nextFloor()
    {
        WorldMapState.GetInstance().changeState(WorldMapState.State.EndMap);
        WorldFloorStore.GetInstance().setNecropolisFloor();
        // The quest type is fixed, so this builds a QuestFloorNecropolis directly.
        Quest quest = Activator.CreateInstance(typeof(QuestFloorNecropolis)) as Quest;
        GuildState.GetInstance().changeQuest(quest);
    }
}
