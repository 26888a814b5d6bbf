/*
 * Defines a nature party event with four options that all share one label: a party drawn from two
 * outcomes, a party that takes one alcohol item, a Paladin option, and a search. Outcomes include
 * group XP, a text only, larger group XP plus healing, or Paladin XP. Each outcome marks the event
 * visited and shows a result screen.
 */
using System;
using UnityEngine;

[Serializable]
public class EventNatureGeneric15 : EventNatureGeneric
{
	public EventNatureGeneric15()
	{
		
	}
	
	override public void create()
	{
		addOption(new EventActionMultiChoice()
		     .setChoice(new EventActionParty1())
		     .setChoice(new EventActionParty2())
		     .choose());
		// Party3 gets its alcohol requirement here, and its execute consumes it after the XP and
		// healing are applied.
		addOption(new EventActionParty3()
		     .setCheckItem(false)
		     .setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_ALCOOL, 1)));
		addOption(new EventActionPaladin());
		addOption(new EventActionSearch());

		base.create();
	}
	
	override public string txtEnter()
	{
		return TextManager.GetText("event_gennat_opt15");
	}
	
	#region ACTION
	
	[Serializable]
	public class EventActionParty1 : EventAction
	{
		public EventActionParty1(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_participate_party");
		}
		
		override public void execute()
		{
			setEventVisited();
			
			// Party1 grants WorldConfig.gainXPGroup50 to the group, while Party3 uses
			// gainXPGroup100 plus healing.
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt15_res1a");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	[Serializable]
	public class EventActionParty2 : EventAction
	{
		public EventActionParty2(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_participate_party");
		}
		
		override public void execute()
		{
			setEventVisited();
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt15_res1b");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}

	[Serializable]
	public class EventActionParty3 : EventAction
	{
		public EventActionParty3(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_participate_party");
		}
		
		override public void execute()
		{
			setEventVisited();
			
			// Rewards come before the consume step, and the guard below skips the consume when no
			// requirement is set or it is EMPTY.
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
			Army.GetInstance().groupGetHeal(WorldConfig.gainHPGroupLess);

			if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				var items = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(items, itemRequired.quantity);
			}
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			// Shows the same result text as Party1.
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt15_res1a");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	[Serializable]
	public class EventActionPaladin : EventAction
	{
		public EventActionPaladin(){}
		
		override public void init()
		{
			// requiredUnit is set here, but execute names the Paladin type directly rather than
			// reading this field, so changing one does not change the other.
			requiredUnit = BattleConfig.UnitType.Paladin;
			name = TextManager.GetText("event_choice_participate_party");
		}
		
		override public void execute()
		{
			setEventVisited();
			
			Army.GetInstance().unitGainXP(BattleConfig.UnitType.Paladin, WorldConfig.gainXPUnit100);
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt15_res1c");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	#endregion
}
