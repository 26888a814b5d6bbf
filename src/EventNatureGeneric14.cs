/*
 * Defines a nature harvest event with two options: a harvest drawn from two outcomes, and a
 * harvest that takes a strength potion. Harvest1 only shows a text. Harvest2 grants one craft-gold
 * item through the house loot action. Harvest2 is used both inside the multi-choice and as the
 * potion option.
 */
using System;
using UnityEngine;

[Serializable]
public class EventNatureGeneric14 : EventNatureGeneric
{
	public EventNatureGeneric14()
	{
		
	}
	
	override public void create()
	{
		addOption(new EventActionMultiChoice()
		     .setChoice(new EventActionHarvest1())
		     .setChoice(new EventActionHarvest2())
		     .choose());
		// This is the same action class as a multi-choice outcome, but with one strength potion
		// set as its requirement. So this copy consumes the potion, while the copy in the
		// multi-choice has no requirement set here.
		addOption(new EventActionHarvest2()
		     .setCheckItem(false)
		     .setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH, 1)));

		base.create();
	}
	
	override public string txtEnter()
	{
		return TextManager.GetText("event_gennat_opt14");
	}	
	
	#region ACTION
	
	[Serializable]
	public class EventActionHarvest1 : EventAction
	{
		public EventActionHarvest1(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_harvest");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		override public void execute()
		{
			setEventVisited();
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt14_res1a");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	[Serializable]
	public class EventActionHarvest2 : EventAction
	{
		public EventActionHarvest2(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_harvest");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		/// <summary>
		/// When an item is required, one matching stack is consumed before the loot is granted; if
		/// itemRequired is null or EMPTY, nothing is taken.
		/// </summary>
		override public void execute()
		{
			setEventVisited();

			if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				var items = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(items, itemRequired.quantity);
			}
			
			// Grants one craft-gold item; the loot and its text are both set before execute.
			getHouse().actLoot.setLoot (new EventLootCustom()
			   .addItem(ItemLibrary.ITEM.CRAFT_GOLD).setQt(1));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt14_res1b");
			getHouse().actLoot.execute();
		}
	}
	
	#endregion
}
