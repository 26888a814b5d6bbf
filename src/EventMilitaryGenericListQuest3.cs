/*
 * Defines a quest whose dispatched result shows txtRes1 with a single continue option instead of a
 * fight. A bandit group is assigned to battleUnitGroup, while the only option added is
 * EventActionContinue. Continue reaches back to the linked quest and calls chooseReward, so the
 * reward step follows directly after the result text.
 */
using System;
using UnityEngine;

[Serializable]
public class EventMilitaryGenericListQuest3 : EventQuest
{
    public EventMilitaryGenericListQuest3() : base()
    {
    }

    public override string txtIntro()
    {
        return TextManager.GetText("event_genmil_opt23");
    }

    public override string txtAccept()
    {
        return TextManager.GetText("event_genmil_opt23_res1a");
    }

    public override string txtDecline()
    {
        return TextManager.GetText("event_genmil_opt23_res1b");
    }

    public override string txtRes1()
    {
        return TextManager.GetText("event_genmil_opt23b");
    }

    public override string txtRes2()
    {
        return string.Empty;
    }

    public override string txtQuestAccept()
    {
        return TextManager.GetText("event_choice_investigate");
    }

    public override string txtQuestDecline()
    {
        return TextManager.GetText("event_choice_ignore");
    }

    public override void dispatchResult()
    {
        base.dispatchResult();
        UIEventConfig choice = new UIEventConfig(this);
        this.options.Clear();
        this.battleUnitGroup = new UnitGroupBandits();
        // The continue action is the only option after the clear. It is built fresh here rather
        // than reused like actFight in the other quests.
        this.addOption(new EventActionContinue());
        choice.addChoices(false);
        choice.txtDescription = this.txtRes1();
        UnitySingletonPersistent<UIGame>.Instance.display(choice);
    }

    [Serializable]
    public class EventActionContinue : EventAction
    {
        public EventActionContinue()
        {
        }
        
        public override void init()
        {
            this.name = TextManager.GetText("story_choice_continue");
        }
        
        public override void execute()
        {
            // The reward is chosen on the quest that this action is linked to, not on the action
            // itself.
            this.getEvent().chooseReward();
        }

        public EventQuest getEvent()
        {
            // The as cast yields null when evtLinked is not an EventQuest.
            return this.evtLinked as EventQuest;
        }
    }
}
