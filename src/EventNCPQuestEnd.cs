/*
 * Base for the building event that finishes an NPC quest. It reads and clears WorldFloorStore's
 * questNecropolisActive flag and shows or hides the building's quest marker. It also removes the
 * map indicator that the start event created. Subclasses call dispatchEvent() as a guard before
 * their own screens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventNCPQuestEnd : EventHouse
{
    public EventNCPQuestEnd()
        : base()
    {
        this.title = TextManager.GetText("story_step_necropolis");
    }

    public override void load()
    {
        base.load();
        // Restores the building's quest marker after a load while the quest is still active.
        if (WorldFloorStore.GetInstance().questNecropolisActive)
        {
            this.getInfo().showQuest();
        }
    }

    public bool dispatchEvent()
    {
        // Shows a closing screen whose only choice leaves, and returns false so the caller stops.
        if (this.visited || !WorldFloorStore.GetInstance().questNecropolisActive)
        {
            UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_all_conclusion"));
            eventConfig.addChoice(TextManager.GetText("event_choice_leave"), this.cancel);
            UIGame.Instance.display(eventConfig);
            return false;
        }
        return true;
    }

    public virtual void questSuccess()
    {
        this.visited = true;
        this.deleteQuest();
        // When every NPC quest is unlocked, the callback passed to cancel() switches the world map
        // to the NCPAllQuest state.
        if (MetaGame.GetInstance().nPCQuestIsAllUnlocked())
        {
            this.cancel(() =>
            {
                WorldMapState.GetInstance().changeState(WorldMapState.State.NCPAllQuest);
            });
        }
        else
        {
            this.cancel();
        }
    }
    public virtual void questFail()
    {
        this.deleteQuest();
        this.cancel();
    }

    public void deleteQuest()
    {
        foreach (HexaQuestIndicator quest in WorldMapQuest.GetInstance().indicators)
        {
            // Tag 10 marks the indicator made by EventNCPQuestStart.createIndicator(). Only the
            // first match is destroyed, and the loop exits right after removing it from the
            // collection being iterated.
            if (quest.indicatorTag == 10)
            {
                UnityEngine.Object.Destroy(quest);
                WorldMapQuest.GetInstance().indicators.Remove(quest);
                break;
            }
        }

        WorldFloorStore.GetInstance().questNecropolisActive = false;
        this.getInfo().hideQuest();
    }

    public HexaInformation getInfo()
    {
        return WorldMapUI.GetInstance().getInformationByEvent(this);
    }
}
