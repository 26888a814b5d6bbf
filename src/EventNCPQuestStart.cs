/*
 * Opening event of an NPC quest. It marks itself visited, runs a chain of up to three intro
 * screens, then offers accept or decline. Subclasses override the text and portrait getters, and
 * an empty intro2 or intro3 text makes the chain skip that screen. Accepting sets
 * WorldFloorStore's questNecropolisActive flag and places a map indicator for the destination
 * event found at the quest's position, which EventNCPQuestEnd later removes.
 */
using System;
using UnityEngine;

public class EventNCPQuestStart : EventHidden
{

    /// <summary>
    /// Selects the indicator sprite in createIndicator(); Vampire gets a fixed sprite name.
    /// </summary>
    public BattleConfig.UnitType unitType;

    /// <summary>
    /// Must be set before createIndicator() or getEvtDestination() runs, since both dereference it.
    /// </summary>
    public WorldFloorQuest quest;

    public EventNCPQuestStart()
        : base()
    {
        this.title = TextManager.GetText("story_step_necropolis");
        this.autoDispatch = true;
    }

    /// <summary>
    /// Empty by default. For intro2 and intro3, an empty string means that screen is skipped.
    /// </summary>
    public virtual string getIntro1()
    {
        return String.Empty;
    }

    public virtual string getIntro1Portrait()
    {
        return String.Empty;
    }

    public virtual string getIntro2()
    {
        return String.Empty;
    }

    public virtual string getIntro2Portrait()
    {
        return String.Empty;
    }

    public virtual string getIntro3()
    {
        return String.Empty;
    }

    public virtual string getIntro3Portrait()
    {
        return String.Empty;
    }

    public virtual string getOpt1()
    {
        return String.Empty;
    }

    public virtual string getOpt1Portrait()
    {
        return String.Empty;
    }

    public virtual string getOpt1Res1()
    {
        return String.Empty;
    }

    public virtual string getOpt1Res1Portrait()
    {
        return String.Empty;
    }

    public virtual string getOpt1Res2()
    {
        return String.Empty;
    }

    public virtual string getOpt1Res2Portrait()
    {
        return String.Empty;
    }
    public virtual string getOpt1ChoiceOk()
    {
        return String.Empty;
    }

    public virtual string getOpt1ChoiceNotOk()
    {
        return String.Empty;
    }

    public override void dispatch()
    {
        // Marks the event visited before any screen appears, so it stays visited even if the
        // player declines.
        this.visited = true;
        this.evtDispatch();
        base.dispatch();
    }

    public virtual void evtDispatch()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, this.getIntro1());
        eventConfig.portrait = this.getIntro1Portrait();
        // With no intro2 text, the first screen leads directly to the accept/decline question.
        if (this.getIntro2() == String.Empty)
        {
            eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.startQuest);
        }
        else
        {
            eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.intro2);
        }
        UIGame.Instance.display(eventConfig);
    }

    public virtual void intro2()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, this.getIntro2());
        eventConfig.portrait = this.getIntro2Portrait();
        if (this.getIntro3() == String.Empty)
        {
            eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.startQuest);
        }
        else
        {
            eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.intro3);
        }
        UIGame.Instance.display(eventConfig);

        // With all three intros, base.dispatch() runs three times: once in dispatch(), once here
        // and once in intro3().
        base.dispatch();
    }

    public virtual void intro3()
    {
        UIEventConfig eventConfig3 = new UIEventConfig(this, this.getIntro3());
        eventConfig3.portrait = this.getIntro3Portrait();
        eventConfig3.addChoice(TextManager.GetText("story_choice_continue"), this.startQuest);

        UIGame.Instance.display(eventConfig3);
        base.dispatch();
    }

    public virtual void startQuest()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, this.getOpt1());
        eventConfig.portrait = this.getOpt1Portrait();
        eventConfig.addChoice(this.getOpt1ChoiceOk(), this.opt1);
        // Accept goes through opt1 to enableQuest(); decline goes through optLeave to
        // disableQuest().
        eventConfig.addChoice(this.getOpt1ChoiceNotOk(), this.optLeave);

        UIGame.Instance.display(eventConfig);
    }

    public virtual void opt1()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, this.getOpt1Res1());
        eventConfig.portrait = this.getOpt1Res1Portrait();
        eventConfig.addChoice(TextManager.GetText("event_choice_leave"), this.enableQuest);

        UIGame.Instance.display(eventConfig);
    }

    public virtual void optLeave()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, this.getOpt1Res2());
        eventConfig.portrait = this.getOpt1Res2Portrait();
        eventConfig.addChoice(TextManager.GetText("event_choice_leave"), this.disableQuest);

        UIGame.Instance.display(eventConfig);
    }

    public override void load()
    {
        base.load();
        // Recreates the map indicator after a load while the quest is still active.
        if (WorldFloorStore.GetInstance().questNecropolisActive)
        {
            this.createIndicator();
        }
    }

    public virtual void enableQuest()
    {
        this.createIndicator();
        // This is the flag that EventNCPQuestEnd.dispatchEvent() checks before allowing the quest
        // ending.
        WorldFloorStore.GetInstance().questNecropolisActive = true;
        this.cancel();
    }

    public virtual void disableQuest()
    {
        // Declining only clears the flag; visited was already set in dispatch().
        WorldFloorStore.GetInstance().questNecropolisActive = false;
        this.cancel();
    }

    public void createIndicator()
    {
        EventNCPQuestEnd evtEnd = this.getEvtDestination();
        // No destination event at the quest's position means no indicator and no marker on the
        // building.
        if (evtEnd == null)
        {
            return;
        }

        Debug.Log(evtEnd.GetType().ToString());
        HexaQuestIndicator indicator = WorldMapQuest.GetInstance().createIndicator();
        indicator.setQuest(this.quest);

        if (evtEnd.getInfo() != null)
        {
            // active le sujet de quete sur le batiment
            evtEnd.getInfo().showQuest();
        }

        // The sprite name is built from unitType with the "indicateur_" prefix; for the Vampire
        // type it is replaced by "indicateurQuest".
        String spriteName = UnitUtils.getSpritePortraitName(this.unitType, "indicateur_", String.Empty);
        if(this.unitType == BattleConfig.UnitType.Vampire)
        {
            spriteName = "indicateurQuest";
        }
        indicator.iconIndicator.SetSprite(spriteName);
        // EventNCPQuestEnd.deleteQuest() uses this tag to find the indicator to destroy.
        indicator.indicatorTag = 10;
    }

    public EventNCPQuestEnd getEvtDestination()
    {
        foreach (HexaEvent evt in EventStore.GetInstance().events)
        {
            // Matches by x and y position, and the first event found there wins. The direct cast
            // throws if that event is not an EventNCPQuestEnd.
            if (evt.position.x == this.quest.evtDestination.position.x && evt.position.y == this.quest.evtDestination.position.y)
            {
                return (EventNCPQuestEnd)evt;
            }
        }
        return null;
    }
}
