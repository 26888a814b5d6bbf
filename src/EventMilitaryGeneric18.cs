/*
 * Builds a card-game encounter where every option is an exchange costing 2 gold. One option is a
 * multi-choice among four table variants: a plain result, a fight against guards, and two that
 * rely on the exchange and their txtReward text. Of these four, only the fourth carries a reward.
 * The last option is a spearman game with the same cost and reward, and the fight variant awards
 * battle loot on a win.
 */
using System;
using UnityEngine;

[Serializable]
public class EventMilitaryGeneric18 : EventMilitaryGeneric
{
    public EventMilitaryGeneric18() : base()
    {
    }

    public override void create()
    {
        // One custom loot of 5 gold is built, and the same instance is given to both
        // EventActionSit4 and EventActionSitUnit, so a change to it affects both rewards. With
        // those two, the player pays 2 gold and receives 5, a net gain of 3.
        EventLoot loot = new EventLootCustom().addItem(ItemLibrary.ITEM.GOLD).setQt(5);
        // Each of the four candidates gets its own 2-gold requirement with item checking off. Sit1
        // to Sit3 have no reward set; only Sit4 is given the loot.
        this.addOption((new EventActionMultiChoice()).setChoice(new EventActionSit1().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, 2)).setCheckItem(false)).setChoice(new EventActionSit2().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, 2)).setCheckItem(false)).setChoice(new EventActionSit3().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, 2)).setCheckItem(false)).setChoice(new EventActionSit4().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, 2)).setReward(loot).setCheckItem(false)).choose());
        // Tied to SpearMan through requiredUnit in init, with the same 2-gold cost and 5-gold
        // reward as the fourth table variant.
        this.addOption(new EventActionSitUnit().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, 2)).setReward(loot).setCheckItem(false));
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genmil_opt18");
    }


    [Serializable]
    public class EventActionSit1 : EventActionExchange
    {
        public EventActionSit1() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_play_cards");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        public override void execute()
        {
            // base.execute runs the exchange first; this override then shows its own outcome
            // dialog.
            base.execute();
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt18_res1a");
            choice.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }
    }

    [Serializable]
    public class EventActionSit2 : EventActionExchange
    {
        public EventActionSit2() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_play_cards");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        public override void execute()
        {
            base.execute();
            // After the exchange, a guard group is attached with this action as its owner, turning
            // the game into a fight that win handles.
            this.getHouse().addUnitGroup(new UnitGroupGuard(), this);
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt18_res1b");
            choice.addChoices(false);
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }

        public override void win()
        {
            // Marks the event visited before awarding battle loot scaled by the house difficulty.
            this.setEventVisited();
            this.getHouse().actLoot.txtLootCustom = this.getHouse().battleUnitGroup.txtBattleSuccess();
            this.getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(this.getHouse().difficulty));
            this.getHouse().actLoot.execute();
        }
    }

    [Serializable]
    public class EventActionSit3 : EventActionExchange
    {
        public EventActionSit3() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_play_cards");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        /// <summary>
        /// With no execute override, the inherited exchange does the work and this text describes
        /// the outcome.
        /// </summary>
        public override string txtReward()
        {
            return TextManager.GetText("event_genmil_opt18_res1c");
        }

    }

    [Serializable]
    public class EventActionSit4 : EventActionExchange
    {
        public EventActionSit4() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_play_cards");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        public override string txtReward()
        {
            return TextManager.GetText("event_genmil_opt18_res1d");
        }
    }

    [Serializable]
    public class EventActionSitUnit : EventActionExchange
    {
        public EventActionSitUnit() : base()
        {
        }

        public override void init()
        {
            // SpearMan is the unit type this option is tied to; its cost and reward come from
            // create.
            this.requiredUnit = BattleConfig.UnitType.SpearMan;
            this.name = TextManager.GetText("event_choice_play_cards");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        public override string txtReward()
        {
            return TextManager.GetText("event_genmil_opt18_res1e");
        }
    }
}
