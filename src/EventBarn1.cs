/*
 * Defines the first barn variant with three options: one only shows a text, one takes 5 gold, and
 * one is for a Paladin and leads to a follow-up option that grants a unique item. Each action
 * marks the event visited and applies its effect. It then either shows a result screen or runs the
 * house's loot action.
 */
using System;
using UnityEngine;

[Serializable]
public class EventBarn1 : EventBarn
{
	public EventBarn1()
	{
		
	}
	
	override public void create()
	{
		addOption(new EventActionNormal1());
		// This option carries a requirement of 5 gold, and its execute consumes that amount from
		// the inventory.
		addOption(new EventActionNormal2().setCheckItem(false)
		    .setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, 5)));
		addOption(new EventActionMercenary1());

		base.create();
	}
	
	override public string txtEnter()
	{
		return TextManager.GetText("event_watermill_opt1");
	}
	
	#region ACTION
	
	[Serializable]
	public class EventActionNormal1 : EventAction
	{
		public EventActionNormal1(){}
		
		override public void init()
		{
			base.init();
			name = TextManager.GetText("event_choice_protest");
		}
		
		override public void execute()
		{
			setEventVisited();
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_watermill_opt1_res1");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	[Serializable]
	public class EventActionNormal2 : EventAction
	{
		public EventActionNormal2(){}
		
		override public void init()
		{
			base.init();
			name = TextManager.GetText("event_choice_give_compensation");
		}
		
		override public void execute()
		{
			setEventVisited();
			
			// The guard keeps an unset or EMPTY requirement from touching the inventory. With this
			// file's setup it takes 5 gold.
			if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				var items = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(items, itemRequired.quantity);
			}
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_watermill_opt1_res2");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	[Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public EventActionMercenary1(){}

		override public void init()
		{
			base.init();
			// execute reads requiredUnit, so the Paladin set here is the unit that gains XP.
			requiredUnit = BattleConfig.UnitType.Paladin;
			name = TextManager.GetText("event_choice_sacrifice");
		}
		
		override public void execute()
		{
			setEventVisited();

			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			var uievtconf = new UIEventConfig(getHouse());
			// The option is added to the house before addChoices, so the new insist option can
			// appear on the screen shown next.
			getHouse().addOption(new EventActionMercenary2());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_watermill_opt1_res3");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	[Serializable]
	public class EventActionMercenary2 : EventAction
	{
		public EventActionMercenary2(){}
		
		override public void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.Paladin;
			name = TextManager.GetText("event_choice_insist");
		}
		
		override public void execute()
		{
			setEventVisited();

			// The text is set before execute so the loot screen shows it.
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_watermill_opt1_res4");
			getHouse().actLoot.setLoot(new EventLootUniqueItem());
			getHouse().actLoot.execute();
		}
	}

		#endregion
}
