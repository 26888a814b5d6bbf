/*
 * Defines a nature event whose bath option is drawn from two outcomes, alongside search and
 * fishing options. Both bath actions carry the same label, so the player cannot tell which one was
 * drawn. One outcome costs time and grants dodge to the group; the other takes gold.
 */
using System;
using UnityEngine;

[Serializable]
public class EventNatureGeneric13 : EventNatureGeneric
{
	public EventNatureGeneric13()
	{
		
	}
	
	override public void create()
	{
		// The multi-choice wrapper is resolved by choose() here, at creation, and its result is
		// what addOption receives.
		addOption(new EventActionMultiChoice()
		     .setChoice(new EventActionBath1())
		     .setChoice(new EventActionBath2())
		     .choose());
		addOption(new EventActionSearchLittle());
		addOption(new EventActionFish());
		
		base.create();
	}

	override public string txtEnter()
	{
		return TextManager.GetText("event_gennat_opt13");
	}
	
	#region ACTION
	
	[Serializable]
	public class EventActionBath1 : EventAction
	{
		public EventActionBath1(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_take_bath");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		override public void execute()
		{
			setEventVisited();
			
			Army.GetInstance().groupGainDodge(WorldConfig.gainDodge);
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt13_res1a");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	[Serializable]
	public class EventActionBath2 : EventAction
	{
		public EventActionBath2(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_take_bath");
		}
		
		override public void execute()
		{
			setEventVisited();
			
			// WorldConfig.loseGold100 is taken from the inventory before the result screen
			// appears.
			Bag.GetInventory().loseGold(WorldConfig.loseGold100);
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt13_res1b");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}

	#endregion
}
