/*
 * Runs the first frozen lake variant, which offers four options. Investigating only shows a text.
 * The scout version of the same label needs a scout and also grants experience and a unique item.
 * Searching shows a text, and fishing is the inherited fish action. The text-only results
 * redisplay the house's choices, while the scout result goes through the house's shared loot
 * action.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventFrozenLake1 : EventFrozenLake
{

    //====================================================
    public EventFrozenLake1()    {
    }

    //====================================================
    public override void create()
    {
        // Two options share the investigate label; the scout one is told apart only by its unit
        // requirement.
        addOption(new EventActionInvestigate());
        addOption(new EventActionScout());
        addOption(new EventActionSearchSpecial());
        addOption(new EventActionFish());

        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_frozenlake_opt1");
    }

    //====================================================
    // investigate
    [Serializable]
    public class EventActionInvestigate : EventActionSearch
    {
        //====================================================
        public EventActionInvestigate()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_investigate");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            // Text-only outcome: marks the visit and redisplays the house's choices with the first
            // result text.
            this.setEventVisited();

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_frozenlake_opt1_res1a");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }
    }

    //====================================================
    // scout
    [Serializable]
    public class EventActionScout : EventActionSearch
    {
        //====================================================
        public EventActionScout()
        {
        }

        //====================================================
        public override void init()
        {
            // Derives from EventActionSearch like the plain investigate option, but requires a
            // scout to be offered.
            requiredUnit = BattleConfig.UnitType.Scout;
            name = TextManager.GetText("event_choice_investigate");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();
            // XP is granted before the loot is shown, so it applies even though the loot display
            // ends this action.
            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

            // One unique item is configured through setQt(1), then shown with its own custom text
            // through the house's loot action.
            getHouse().actLoot.setLoot(new EventLootUniqueItem().setQt(1));
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_frozenlake_opt1_res1b");
            getHouse().actLoot.execute();
        }
    }

    //====================================================
    // search
    [Serializable]
    public class EventActionSearchSpecial : EventAction
    {
        //====================================================
        public EventActionSearchSpecial()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_search");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            // A plain EventAction, not an EventActionSearch: it grants nothing and only shows the
            // second result text.
            this.setEventVisited();

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_frozenlake_opt1_res2");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }
    }
}
