/*
 * Runs the second frozen lake variant, where the player must resist the cold and cannot leave. One
 * option hides a multi-choice between a success result and a failure result under the same resist
 * label. A second resist option carries a potion as its required item. The success result spends
 * the required item when one is set, then grants group experience.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventFrozenLake2 : EventFrozenLake
{
    //====================================================
    public EventFrozenLake2()
    {
    }

    //====================================================
    public override void create()
    {
        // The option added here is whatever choose() returns from a multi-choice holding both
        // resist outcomes; since both share the resist label, the player cannot tell from the name
        // which outcome is behind it.
        addOption(new EventActionMultiChoice()
        .setChoice(new EventActionResist1())
        .setChoice(new EventActionResist2())
        .choose());
        // This success option carries a required potion, set through setItemRequired, with item
        // checking turned off through setCheckItem(false).
        addOption(new EventActionResist1()
        .setCheckItem(false)
        .setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_PA, 1)));

        // Hides the leave option, so the player has to pick one of the resist options.
        actEnter.displayLeave = false;

        base.create();

    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_frozenlake_opt2");
    }

    //====================================================
    // success
    [Serializable]
    public class EventActionResist1 : EventAction
    {
        //====================================================
        public EventActionResist1()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_resist");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();

            // Consumption is skipped when no item is required or the required id is EMPTY, so the
            // success result reached through the multi-choice spends nothing unless an item was
            // set on it.
            if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
            {
                // Looks up the inventory item matching the required id and consumes the required
                // quantity from it.
                Item everyItem = Bag.GetInventory().get(itemRequired.id);
                Bag.GetInventory().consume(everyItem, itemRequired.quantity);
            }

            // Both the multi-choice success and the potion option grant the gainXPGroup100 amount
            // to the whole group.
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_frozenlake_opt2_res1a");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }

    }

    //====================================================
    // failure
    [Serializable]
    public class EventActionResist2 : EventAction
    {
        //====================================================
        public EventActionResist2()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_resist");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            // Failure path: marks the visit and shows the failure text, with no XP and no item
            // cost.
            this.setEventVisited();

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_frozenlake_opt2_res1b");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }

    }

}
