/*
 * Fifth swamp variant, with the same three-choice shape as the fourth. Attacking costs 1 damage. A
 * speed potion option consumes one potion, and a dark druid option gives that unit XP. The potion
 * option also deals 1 damage. It therefore costs the same damage as attacking plus a potion, and
 * differs in its result text.
 */
using System;

[System.SerializableAttribute]
public class EventSwamps5 : EventSwamps
{
    public EventSwamps5()
    {

    }

    public override void create()
    {
        addOption(new EventActionNormal1());

        // One POTION_SPEED is the item and quantity consumed by EventActionItem1.
        addOption(new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_SPEED, 1)));

        addOption(new EventActionMercenary1());

        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_swamps_opt5");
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

            // A flat 1 damage to the whole group.
            Army.GetInstance().groupTakesDamages(1);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt5_res1");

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

            // Consumption happens only when an item with a non-EMPTY id was configured; here it is
            // one speed potion.
            if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
            {
                Item itemInInventory = Bag.GetInventory().get(itemRequired.id);
                Bag.GetInventory().consume(itemInInventory, itemRequired.quantity);
            }

            // Damage is applied after the potion is consumed, so using it does not spare the
            // group.
            Army.GetInstance().groupTakesDamages(1);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt5_res2");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionMercenary1 : EventAction
    {
        public override void init()
        {
            base.init();
            // The DarkDruid unit type receives the XP.
            requiredUnit = BattleConfig.UnitType.DarkDruid;
            name = TextManager.GetText("event_choice_advise");
        }

        public override void execute()
        {
            setEventVisited();

            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);


            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt5_res3");

            UIGame.Instance.display(appConfig);
        }
    }
}
