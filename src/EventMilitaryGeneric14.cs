/*
 * Builds a guarded military encounter: a guard group is attached when the event is created, and
 * both options are ways of running away. Winning a fight, whether against the group set up in
 * create or the one EventActionRunaway1 starts, awards battle loot scaled by the house difficulty,
 * with the group's success text. EventActionRunaway2 ends with a result dialog and spends its
 * required item when one is set.
 */
using System;
using UnityEngine;

[Serializable]
public class EventMilitaryGeneric14 : EventMilitaryGeneric
{
    public EventMilitaryGeneric14() : base()
    {
    }

    public override void create()
    {
        // The guard group is attached up front with no linked action. A win against it is handled
        // by the endFightWin override below.
        this.addUnitGroup(new UnitGroupGuard(), null, false);
        this.addOption((new EventActionMultiChoice()).setChoice(new EventActionRunaway1()).setChoice(new EventActionRunaway2()).choose());
        // This copy of EventActionRunaway2 requires one speed potion. Its execute consumes the
        // potion because itemRequired is set with a nonzero id, whereas the copy inside the
        // multi-choice above has no item set and consumes nothing.
        this.addOption((new EventActionRunaway2()).setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_SPEED, 1)));
        // The leave choice is switched off on the entry action for this encounter.
        this.actEnter.displayLeave = false;
        base.create();
    }

    public override void endFightWin()
    {
        this.actLoot.txtLootCustom = this.battleUnitGroup.txtBattleSuccess();
        this.actLoot.setLoot(new EventLootBattle().setDifficulty(this.difficulty));
        this.actLoot.execute();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genmil_opt14");
    }

    [Serializable]
    public class EventActionRunaway1 : EventAction
    {
        public EventActionRunaway1() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_runaway");
        }

        public override void execute()
        {
            this.setEventVisited();
            // Passing this as the second argument links the new guard group to this action; the
            // win override below then awards the loot.
            this.getHouse().addUnitGroup(new UnitGroupGuard(), this);
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt14_res2a");
            // addChoices(false) is used here, as everywhere in this document where a unit group
            // has just been attached.
            choice.addChoices(false);
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }

        public override void win()
        {
            this.getHouse().actLoot.txtLootCustom = this.getHouse().battleUnitGroup.txtBattleSuccess();
            this.getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(this.getHouse().difficulty));
            this.getHouse().actLoot.execute();
        }
    }

    [Serializable]
    public class EventActionRunaway2 : EventAction
    {
        public EventActionRunaway2() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_runaway");
        }

        public override void execute()
        {
            this.setEventVisited();
            // Guard against a missing item or an id of 0, so only a configured requirement is
            // spent. The inventory entry is looked up by id and reduced by the required quantity,
            // e.g. one speed potion.
            if (this.itemRequired != null && this.itemRequired.id != 0)
            {
                Item inv = Bag.GetInventory().get(this.itemRequired.id);
                Bag.GetInventory().consume(inv, this.itemRequired.quantity);
            }
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt14_res2b");
            choice.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }
    }

}
