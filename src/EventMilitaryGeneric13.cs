/*
 * Builds one military-site encounter with four options. Each option is an EventAction nested here
 * whose execute marks the event visited and then either changes the army or opens the house's
 * loot. Most actions finish the same way: they wrap the owning house in a UIEventConfig, set a
 * localized result description, add its choices and hand it to the persistent UIGame singleton for
 * display. Two of the options are EventActionMultiChoice wrappers, whose chained candidates are
 * resolved by choose() before being added as one option.
 */
using System;
using UnityEngine;

[Serializable]
public class EventMilitaryGeneric13 : EventMilitaryGeneric
{
    public EventMilitaryGeneric13() : base()
    {
    }

    public override void create()
    {
        // Both candidates set the same investigate label and timeSearch duration in init. So
        // whichever one choose() resolves to, the option looks the same: behind it either a random
        // unit takes damage or the house's chest loot opens.
        addOption((new EventActionMultiChoice()).setChoice(new EventActionInvestigate1()).setChoice(new EventActionInvestigate2()).choose());
        // The Mage type set in its init serves as the option's unit requirement and also as the
        // unit type that gains experience in execute.
        addOption(new EventActionInvestigateUnit());
        // Three candidates: two search variants with their own result texts, and the plain
        // EventActionSearch. Of the two special variants, only the second costs health.
        addOption((new EventActionMultiChoice()).setChoice(new EventActionSearchSpecial1()).setChoice(new EventActionSearchSpecial2()).setChoice(new EventActionSearch()).choose());
        // A second plain search, configured through chained setters: item use on, a booster drop
        // of 3, item checking off, and one speed potion as the required item.
        addOption(new EventActionSearch().setUseItem(true).setDropBooster(3).setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_SPEED, 1)));
        // The base create runs last, after every option has been registered, as in every create in
        // this document.
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genmil_opt13");
    }

    [Serializable]
    public class EventActionRestSpecial : EventAction
    {
        public EventActionRestSpecial() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_rest");
        }

        public override void execute()
        {
            this.setEventVisited();
            // Shared result pattern: setEventVisited runs first so the visit is recorded before
            // the dialog opens. The dialog is then built on the owning house, given the localized
            // outcome text, filled by addChoices and shown by the UIGame singleton.
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt13_res1");
            choice.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }
    }

    [Serializable]
    public class EventActionInvestigate1 : EventAction
    {
        public EventActionInvestigate1() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_investigate");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        public override void execute()
        {
            this.setEventVisited();
            // getRandomUnit picks the victim, but only its type is passed on, so damage is applied
            // by unit type with the loseHPUnitLess amount.
            Unit unit = Army.GetInstance().getRandomUnit();
            Army.GetInstance().unitTakesDamages(unit.type, WorldConfig.loseHPUnitLess);
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt13_res2a");
            choice.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }
    }

    [Serializable]
    public class EventActionInvestigate2 : EventAction
    {
        public EventActionInvestigate2() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_investigate");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        public override void execute()
        {
            this.setEventVisited();
            // Instead of a dialog, this outcome reuses the house's own actLoot. The chest flag and
            // custom text are set before execute runs.
            this.getHouse().actLoot.loot.setChest(true);
            this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genmil_opt13_res2b");
            this.getHouse().actLoot.execute();
        }
    }

    [Serializable]
    public class EventActionInvestigateUnit : EventAction
    {
        public EventActionInvestigateUnit() : base()
        {
        }

        public override void init()
        {
            this.requiredUnit = BattleConfig.UnitType.Mage;
            this.name = TextManager.GetText("event_choice_investigate");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        public override void execute()
        {
            this.setEventVisited();
            // The XP target is requiredUnit, the Mage type set in init, not a random unit.
            Army.GetInstance().unitGainXP(this.requiredUnit, WorldConfig.gainXPUnit100);
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt13_res2c");
            choice.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }
    }

    [Serializable]
    public class EventActionSearchSpecial1 : EventAction
    {
        public EventActionSearchSpecial1() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_search");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        public override void execute()
        {
            this.setEventVisited();
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt13_res3a");
            choice.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }
    }

    [Serializable]
    public class EventActionSearchSpecial2 : EventAction
    {
        public EventActionSearchSpecial2() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_search");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        public override void execute()
        {
            this.setEventVisited();
            Unit unit = Army.GetInstance().getRandomUnit();
            // Same damage step as EventActionInvestigate1, paired with the second search result
            // text.
            Army.GetInstance().unitTakesDamages(unit.type, WorldConfig.loseHPUnitLess);
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt13_res3b");
            choice.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }
    }
}
