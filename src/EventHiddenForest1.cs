/*
 * Runs the first hidden forest variant: a statue inspection and a temple search. Each is wrapped
 * in its own multi-choice holding a single result. Inspecting grants group experience and shows a
 * text. Searching turns the house's pending loot into a chest and shows it. The file also defines
 * a text-only inspect result and a text-only search result that this file does not place in either
 * multi-choice.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventHiddenForest1 : EventHiddenForest
{

    //====================================================
    public EventHiddenForest1()    {
    }

    //====================================================
    public override void create()
    {
        // Each multi-choice holds exactly one result, so choose() has only Inspect1 and Search1 to
        // pick from here.
        addOption(new EventActionMultiChoice()
            .setChoice(new EventActionInspect1())
            .choose());
        addOption(new EventActionMultiChoice()
          .setChoice(new EventActionSearch1())
          .choose());

        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_hiddenforest_opt1");
    }

    //====================================================
    // inspect1
    [Serializable]
    public class EventActionInspect1 : EventAction
    {
        //====================================================
        public EventActionInspect1()
        {
        }
        
        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_search_statue");
            elapseMinutes = WorldConfig.timeSearch;
        }
        
        //====================================================
        public override void execute()
        {
            this.setEventVisited();
            // Grants the gainXPGroup100 amount to the whole group before the result text is shown.
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_hiddenforest_opt1_res1a");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }
    }

    //====================================================
    // inspect2
    [Serializable]
    public class EventActionInspect2 : EventAction
    {
        //====================================================
        public EventActionInspect2()
        {
        }
        
        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_search_statue");
            elapseMinutes = WorldConfig.timeSearch;
        }
        
        //====================================================
        public override void execute()
        {
            // Same label as Inspect1, but shows only the second text with no XP.
            this.setEventVisited();
            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_hiddenforest_opt1_res1b");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }
    }

    //====================================================
    // search
    [Serializable]
    public class EventActionSearch1 : EventAction
    {
        //====================================================
        public EventActionSearch1()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_search_temple");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();

            // Instead of assigning a new loot with setLoot, this flags the house's existing loot
            // object as a chest and then shows it with the temple text.
            getHouse().actLoot.loot.setChest(true);
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_hiddenforest_opt1_res2a");
            getHouse().actLoot.execute();
        }
    }

    //====================================================
    // search
    [Serializable]
    public class EventActionSearch2 : EventAction
    {
        //====================================================
        public EventActionSearch2()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_search_temple");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            // Text-only counterpart of Search1, with the same label and no loot.
            this.setEventVisited();
            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_hiddenforest_opt1_res2b");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }

    }
}
