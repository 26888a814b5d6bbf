/*
 * Fourth swamp variant. Attacking costs the group 1 damage and shows text. Using an invisibility
 * potion consumes one and shows text, with no other army change. The spearman option gives that
 * unit XP and then hands out meat through the house's loot action.
 */
using System;

[System.SerializableAttribute]
public class EventSwamps4 : EventSwamps
{
    public EventSwamps4()
    {

    }

    public override void create()
    {
        addOption(new EventActionNormal1());

        // Quantity 1 of POTION_INVISIBILITY is the amount execute consumes.
        addOption(new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_INVISIBILITY, 1)));

        addOption(new EventActionMercenary1());

        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_swamps_opt4");
    }

    [System.SerializableAttribute]
    public class EventActionNormal1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_attack");
        }

        public override void execute()
        {
            setEventVisited();

            // Attacking deals a flat 1 damage to the whole group before the result text.
            Army.GetInstance().groupTakesDamages(1);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt4_res1");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionItem1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("ui_use");
        }

        public override void execute()
        {
            setEventVisited();

            // Consumption is skipped when no item or an EMPTY item was configured.
            if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
            {
                // The bag entry is looked up by id, and itemRequired.quantity of it, 1 here, is
                // consumed.
                Item itemInInventory = Bag.GetInventory().get(itemRequired.id);
                Bag.GetInventory().consume(itemInInventory, itemRequired.quantity);
            }


            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt4_res2");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionMercenary1 : EventAction
    {
        public override void init()
        {
            base.init();
            requiredUnit = BattleConfig.UnitType.SpearMan;
            name = TextManager.GetText("event_choice_whistle");
        }

        public override void execute()
        {
            setEventVisited();

            // The XP is granted before the loot runs, so the unit gains it whatever the loot step
            // shows.
            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_swamps_opt4_res3");
            // Custom loot holding FOOD_MEAT, with setQt(2) applied.
            getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.FOOD_MEAT).setQt(2));

            getHouse().actLoot.execute();
        }
    }
}
