/*
 * Builds a ruin encounter offering a potion merchant and a negotiation whose outcome, two potions
 * or the unique lantern, is picked by EventActionMultiChoice. Both negotiation outcomes require
 * the book of seller, and both deliver their reward through the house's loot action rather than a
 * window.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGeneric16 : EventRuinGeneric
{
    public override void create()
    {
		addOption(new EventRuinGeneric16.EventActionTradeSpecial());
		addOption(
			new EventActionMultiChoice().
				setChoice(new EventRuinGeneric16.EventActionNegociate1().
					setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER))).
				setChoice(new EventRuinGeneric16.EventActionNegociate2().
					setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER))).
				choose());
        base.create();
    }

	public override string txtEnter()
    {
        return TextManager.GetText("event_genruin_opt16");
    }

	[Serializable]
	public class EventActionTradeSpecial : EventActionTrade
	{
		public override void create()
		{
			base.create();
			// Assigned after base.create(), so this potion merchant replaces any merchant the base
			// call set; generate() runs on it before it is stored.
			merchant= new EventMerchantPotion().generate();
		}
	}
	
	[Serializable]
	public class EventActionNegociate1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_negotiate");
		}	
		public override void execute()
		{
			setEventVisited();
			getHouse().actLoot.setLoot(new EventLootPotion().setNbItems(2));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt16_res1a");
            getHouse().actLoot.execute();
		}
	}
	
	[Serializable]
	public class EventActionNegociate2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_negotiate");
		}	
		public override void execute()
		{
			setEventVisited();
			// The lantern handed out here is the item that gates the building-item searches in
			// EventRuinGeneric12, 13 and 14.
			getHouse().actLoot.setLoot(new EventLootCustom().
                addItem(ItemLibrary.ITEM.UNIQUE_LANTERN));
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt16_res1b");
            getHouse().actLoot.execute();
		}
	}
}
