/*
 * Defines a nature event with a trade option that uses a random merchant, and a negotiate option
 * drawn from two outcomes. Both negotiate outcomes require one seller's book item. They end in
 * loot of either three mushroom items or a unique horseshoe.
 */
using System;
using UnityEngine;

[Serializable]
public class EventNatureGeneric16 : EventNatureGeneric
{
	public EventNatureGeneric16()
	{
		
	}
	
	override public void create()
	{
		addOption(new EventActionTradeSpecial());
		// The book requirement is set on each outcome before choose(), so whichever outcome is
		// used carries it.
		addOption(new EventActionMultiChoice()
		     .setChoice(new EventActionNegociate1().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER, 1)))
		     .setChoice(new EventActionNegociate2().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER, 1)))
		     .choose());
		
		base.create();
	}
	
	override public string txtEnter()
	{
		return TextManager.GetText("event_gennat_opt16");
	}
	
	#region ACTION
	
	[Serializable]
	public class EventActionTradeSpecial : EventActionTrade
	{
		public EventActionTradeSpecial(){}
		
		public override void create()
		{
			// base.create runs first. The merchant is then replaced with one picked at random on
			// the map and generated, so whatever base.create stored there is overwritten.
			base.create();
			merchant = EventMerchant.getRandomInMap().generate();
		}
	}
	
	[Serializable]
	public class EventActionNegociate1 : EventAction
	{
		public EventActionNegociate1(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_negotiate");
		}

		override public void execute()
		{
			setEventVisited();

			getHouse().actLoot.setLoot (new EventLootMushroom()
			    .setNbItems(3));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt16_res1a");
			getHouse().actLoot.execute();
		}
	}
	
	[Serializable]
	public class EventActionNegociate2 : EventAction
	{
		public EventActionNegociate2(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_negotiate");
		}
		
		override public void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.setLoot (new EventLootCustom()
			        .addItem(ItemLibrary.ITEM.UNIQUE_HORSESHOE));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt16_res1b");
			getHouse().actLoot.execute();
		}
	}
	
	#endregion
}
