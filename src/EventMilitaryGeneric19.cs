/*
 * Builds a military trade stop. One option trades with a merchant generated when the action is
 * initialized. The other is a negotiate choice resolved from a multi-choice that holds a single
 * candidate, which needs the unique seller book and opens the house's loot with two craft items
 * and a custom text. A second negotiate variant, which opens rune loot, is declared here as well.
 */
using System;
using UnityEngine;

[Serializable]
public class EventMilitaryGeneric19 : EventMilitaryGeneric
{
    public EventMilitaryGeneric19() : base()
    {
    }

    public override void create()
    {
        this.addOption(new EventActionTradeSpecial());
        // The multi-choice wraps only EventActionNegotiate2, so choose() has a single candidate to
        // resolve.
        this.addOption((new EventActionMultiChoice()).setChoice(new EventActionNegotiate2().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER, 1))).choose());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genmil_opt19");
    }

    [Serializable]
    public class EventActionTradeSpecial : EventActionTrade
    {
        public EventActionTradeSpecial()
        {
        }

        public override void init()
        {
            // base.init runs first; then merchant is set to a freshly generated merchant picked at
            // random from the map.
            base.init();
            this.merchant = EventMerchant.getRandomInMap().generate();
        }
    }


    [Serializable]
    public class EventActionNegotiate1 : EventAction
    {
        public EventActionNegotiate1() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_negotiate");
            this.elapseMinutes = WorldConfig.timeNegotiate;
        }

        public override void execute()
        {
            this.setEventVisited();
            // Rune loot with its own custom text, opened through the house's actLoot like the
            // other negotiate variant.
            this.getHouse().actLoot.setLoot(new EventLootRune());
            this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt19_res1b");
            this.getHouse().actLoot.execute();
        }
    }


    [Serializable]
    public class EventActionNegotiate2 : EventAction
    {
        public EventActionNegotiate2() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_negotiate");
            this.elapseMinutes = WorldConfig.timeNegotiate;
        }

        public override void execute()
        {
            this.setEventVisited();
            // setNbItems(2) configures the craft loot for two items. The custom text is assigned
            // before execute runs.
            this.getHouse().actLoot.setLoot(new EventLootCraft().setNbItems(2));
            this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt19_res1a");
            this.getHouse().actLoot.execute();
        }
    }
}
