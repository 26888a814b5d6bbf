/*
 * Second swamp variant, with three choices. Two lead to loot through the house's shared loot
 * action, and one only shows text. The rest option is tied to one FIRECAMP, which it consumes
 * before handing out a unique item. Loot choices set the custom text and the loot on actLoot
 * before calling its execute.
 */
using System;

[System.SerializableAttribute]
public class EventSwamps2 : EventSwamps
{
    public EventSwamps2()
    {

    }

    public override void create()
    {
        addOption(new EventActionNormal1());

        addOption(new EventActionNormal2());

        // The quantity of 1 passed to ItemLibrary.get is the amount execute later removes from the
        // inventory.
        addOption(new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FIRECAMP, 1)));

        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_swamps_opt2");
    }

    [System.SerializableAttribute]
    public class EventActionNormal1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_play");
        }

        public override void execute()
        {
            setEventVisited();

            // The text and the loot are written onto the house's actLoot before its execute, which
            // then uses them; all loot results follow this order.
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_swamps_opt2_res1");
            // Mushroom loot with both setNbItems and setNbNeedItems set to 4.
            getHouse().actLoot.setLoot(new EventLootMushroom().setNbItems(4).setNbNeedItems(4));
            getHouse().actLoot.execute();
        }
    }

    [System.SerializableAttribute]
    public class EventActionNormal2 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_drown");
        }

        public override void execute()
        {
            // This choice changes nothing but the visit flag and shows its result text.
            setEventVisited();

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt2_res2");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionItem1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("ui_rest");
        }

        public override void execute()
        {
            setEventVisited();

            // The item is consumed only when a real required item was configured; an EMPTY id skips
            // consumption.
            if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
            {
                // get looks the item up by id in the bag, and consume removes
                // itemRequired.quantity of it, which is 1 here.
                Item itemInInventory = Bag.GetInventory().get(itemRequired.id);
                Bag.GetInventory().consume(itemInInventory, itemRequired.quantity);
            }

            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_swamps_opt2_res3");
            // The reward after resting is an EventLootUniqueItem with no count settings applied.
            getHouse().actLoot.setLoot(new EventLootUniqueItem());
            getHouse().actLoot.execute();
        }
    }
}
