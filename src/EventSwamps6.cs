/*
 * Sixth swamp variant, with three choices. Extracting the chest shows text only. Using a POTION_PA
 * consumes one and grants the whole group XP. The dark druid option grants that unit XP. None of
 * these choices deals damage or produces loot.
 */
using System;

[System.SerializableAttribute]
public class EventSwamps6 : EventSwamps
{
    public EventSwamps6()
    {

    }

    public override void create()
    {
        addOption(new EventActionNormal1());

        // Quantity 1 of POTION_PA is what execute removes from the bag.
        addOption(new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_PA, 1)));

        addOption(new EventActionMercenary1());

        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_swamps_opt6");
    }

    [System.SerializableAttribute]
    public class EventActionNormal1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_extract_chest");
        }

        public override void execute()
        {
            // No army or inventory change; only the visit flag and the result text.
            setEventVisited();

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt6_res1");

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

            // The guard skips consumption when no item or an EMPTY id was configured.
            if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
            {
                Item itemInInventory = Bag.GetInventory().get(itemRequired.id);
                Bag.GetInventory().consume(itemInInventory, itemRequired.quantity);
            }

            // Group XP is granted after the potion is removed.
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);


            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt6_res2");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionMercenary1 : EventAction
    {
        public override void init()
        {
            base.init();
            // Same label key as EventSwamps1's crossbow option, but keyed to DarkDruid here with
            // its own result text.
            requiredUnit = BattleConfig.UnitType.DarkDruid;
            name = TextManager.GetText("event_choice_cryptozoology");
        }

        public override void execute()
        {
            setEventVisited();

            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);


            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt6_res3");

            UIGame.Instance.display(appConfig);
        }
    }
}
