/*
 * Builds an encounter offering a trade with a merchant picked at random for the map and a
 * negotiation that, with the book of seller, yields rune loot through the house's loot action. Its
 * entry and result texts come from the event_genciv_opt9 keys.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGeneric21 : EventRuinGeneric
{
    public override void create()
    {
		addOption(new EventRuinGeneric21.EventActionTradeSpecial());
		// Only EventActionNegotiate1 is registered with this multi-choice, gated by the book of
		// seller.
		addOption(new EventActionMultiChoice().
				setChoice(new EventRuinGeneric21.EventActionNegotiate1().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER))).
				choose());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genciv_opt9");
    }
	[Serializable]
	public class EventActionTradeSpecial : EventActionTrade
	{
		public override void create()
		{
			base.create();
			// Assigned after base.create(), so the randomly picked map merchant replaces any
			// merchant the base call set; generate() runs on it before it is stored.
			merchant = EventMerchant.getRandomInMap().generate();
		}
	}
	
	[Serializable]
	public class EventActionNegotiate1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_negotiate");
			// Uses the negotiation duration rather than the search duration the ruin actions in
			// the other files use.
			elapseMinutes = WorldConfig.timeNegotiate;
		}	
		public override void execute()
		{
			setEventVisited();
			getHouse().actLoot.setLoot(new EventLootRune());
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt9_res1a");
            getHouse().actLoot.execute();
		}
	}
	
	[Serializable]
	public class EventActionNegotiate2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_negotiate");
			elapseMinutes = WorldConfig.timeNegotiate;
		}	
		public override void execute()
		{
			setEventVisited();
			getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.UNIQUE_PILLOW));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt9_res1b");
            getHouse().actLoot.execute();
		}
	}
}
