/*
 * Runs the third convoy event as two stages. At creation the house offers only a search option.
 * Running the search adds three follow-up options (steal, bring back, paladin) to the same house
 * and shows its choices again. Steal and bring back pass a reward to the house's shared loot
 * action. The paladin option, which needs a paladin, gives that unit experience and shows a result
 * text. Every action first marks the event visited, and every text is looked up through
 * TextManager.
 */
using UnityEngine;
using System;

//====================================================
[System.Serializable]
public class EventConvoy3 : EventConvoy
{

    //====================================================
    public EventConvoy3()
    {
    }

    //====================================================
    public override void create()
    {
        // Only the search option exists when the event is created; the other three options of this
        // file are added later, by the search's execute().
        addOption(new EventActionSearchSpe());
        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_convoy_opt3");
    }

    //====================================================
    // search
    [Serializable]
    public class EventActionSearchSpe : EventAction
    {
        //====================================================
        public EventActionSearchSpe()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_search_forest");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            // The search is what unlocks the rest of the event, so it flags the event visited
            // before changing the house's option list.
            this.setEventVisited();

            // The follow-ups are added before the UIEventConfig is built and addChoices() runs, so
            // the redisplayed choices include them.
            getHouse().addOption(new EventActionSteal());
            getHouse().addOption(new EventActionBringBack());
            getHouse().addOption(new EventActionPaladin());

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_convoy_opt3_res1");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }
    }

    //====================================================
    // steal
    [Serializable]
    public class EventActionSteal : EventAction
    {

        //====================================================
        public EventActionSteal()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_steal_convoy");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            // Marks the visit, then hands the reward to the house's loot action instead of
            // building a UIEventConfig itself.
            this.setEventVisited();

            // A gold loot configured with setNbItems(2) becomes the house's pending loot; the
            // custom text is assigned next, and only then does execute() run, so both are in place
            // when the loot is shown.
            getHouse().actLoot.setLoot(new EventLootGold().setNbItems(2));
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_convoy_opt3_res2");
            getHouse().actLoot.execute();
        }
    }

    //====================================================
    // bring back
    [Serializable]
    public class EventActionBringBack : EventAction
    {

        //====================================================
        public EventActionBringBack()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_bringback_convoy");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();

            // Same loot sequence as stealing, but with rune loot given a quantity of 2 through
            // setQt instead of a gold item count.
            getHouse().actLoot.setLoot(new EventLootRune().setQt(2));
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_convoy_opt3_res3");
            getHouse().actLoot.execute();
        }
    }

    //====================================================
    // paladin
    [Serializable]
    public class EventActionPaladin : EventAction
    {

        //====================================================
        public EventActionPaladin()
        {
        }

        //====================================================
        public override void init()
        {
            // requiredUnit both gates this option and is reused in execute(), so the unit that
            // must be present is the one that receives the XP.
            requiredUnit = BattleConfig.UnitType.Paladin;
            name = TextManager.GetText("event_choice_decide");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();

            // Experience goes to the unit type stored in requiredUnit, using the gainXPUnit50
            // amount from WorldConfig.
            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_convoy_opt3_res4");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }
    }

}
