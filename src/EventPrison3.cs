/*
 * Runs the third prison variant. Participating goes through a multi-choice that holds only the
 * XP-granting result, whose result screen calls addOptCancelEvt rather than addChoices. The
 * alchemist option needs an alchimiste and improves that unit's critical stat before paying gold
 * through the house's loot action. A text-only participate result is also defined but is not
 * placed in the multi-choice here.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventPrison3 : EventPrison
{
    //====================================================
    public EventPrison3()
	{
		
    }

    //====================================================
    public override void create()
    {
        // With a single choice registered, choose() can only return EventActionParticipate2.
        addOption(new EventActionMultiChoice().setChoice(new EventActionParticipate2()).choose());
        addOption(new EventActionAlchemist());
        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_prison_opt3");
    }

    //====================================================
    // participate
    [Serializable]
    public class EventActionParticipate1 : EventAction
    {
        //====================================================
        public EventActionParticipate1()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_participate");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();

            UIEventConfig ui = new UIEventConfig(getHouse());
            // Uses addOptCancelEvt where most results in this document call addChoices.
            ui.addOptCancelEvt();
            ui.txtDescription = TextManager.GetText("event_prison_opt3_res1a");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }
    }

    //====================================================
    // participate
    [Serializable]
    public class EventActionParticipate2 : EventAction
    {
        //====================================================
        public EventActionParticipate2()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_participate");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();
            // Grants the gainXPGroup100 amount before the result text is shown.
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addOptCancelEvt();
            ui.txtDescription = TextManager.GetText("event_prison_opt3_res1b");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }
    }


    //====================================================
    // alchemist
    [Serializable]
    public class EventActionAlchemist : EventAction
    {

        //====================================================
        public EventActionAlchemist()
        {
        }

        //====================================================
        public override void init()
        {
            // Needs an alchimiste; it shares the participate label with the multi-choice option.
            requiredUnit = BattleConfig.UnitType.Alchimiste;
            name = TextManager.GetText("event_choice_participate");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();
            // The alchimiste type gains the WorldConfig.gainCritical amount before the loot is
            // shown.
            Army.GetInstance().unitGainCritical(BattleConfig.UnitType.Alchimiste, WorldConfig.gainCritical);

            // Gold configured with setNbItems(2), the same reward as stealing from the convoy,
            // with this prison text.
            getHouse().actLoot.setLoot(new EventLootGold().setNbItems(2));
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_prison_opt3_res2");
            getHouse().actLoot.execute();
        }
    }
}
