/*
 * Third swamp variant. Looking for the exit yields plain gold loot, and an alchemist option gives
 * that unit XP. A map option is keyed to one UNIQUE_MAP. The map option has no consume step, so
 * the map stays in the inventory. It returns a gold loot configured with counts of 3.
 */
using System;

[System.SerializableAttribute]
public class EventSwamps3 : EventSwamps
{
    public EventSwamps3()
    {

    }

    public override void create()
    {
        addOption(new EventActionNormal1());
        // The UNIQUE_MAP requirement is attached here, but EventActionItem1.execute never reads
        // itemRequired.
        addOption(new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_MAP, 1)));
        addOption(new EventActionMercenary1());

        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_swamps_opt3");
    }

    [System.SerializableAttribute]
    public class EventActionNormal1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_looking_for_exit");
        }

        public override void execute()
        {
            setEventVisited();

            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_swamps_opt3_res1");
            // Plain EventLootGold with no count settings, unlike the 3 and 3 given to the map
            // option.
            getHouse().actLoot.setLoot(new EventLootGold());
            getHouse().actLoot.execute();
        }
    }

    [System.SerializableAttribute]
    public class EventActionMercenary1 : EventAction
    {
        public override void init()
        {
            base.init();
            // The Alchimiste unit type receives the XP in execute.
            requiredUnit = BattleConfig.UnitType.Alchimiste;
            name = TextManager.GetText("event_choice_follow_his_intuition");
        }

        public override void execute()
        {
            setEventVisited();

            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt3_res2");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionItem1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("item_special_map_name");
        }

        public override void execute()
        {
            // Unlike the item options of other variants, this execute removes nothing from the
            // bag.
            setEventVisited();


            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_swamps_opt3_res3");

            // Gold loot with setNbNeedItems(3) and setNbItems(3).
            getHouse().actLoot.setLoot(new EventLootGold().setNbNeedItems(3).setNbItems(3));

            getHouse().actLoot.execute();
        }
    }
}
