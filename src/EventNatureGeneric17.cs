/*
 * Defines a nature event with three options: a plain harvest that only shows a text, an Alchimiste
 * option wrapped in a multi-choice with a single outcome, and feeding a snail for group XP. Each
 * action marks the event visited, applies any effect and shows a result screen built from the
 * house.
 */
using System;
using UnityEngine;

[Serializable]
public class EventNatureGeneric17 : EventNatureGeneric
{
	public EventNatureGeneric17()
	{
		
	}
	
	override public void create()
	{
		addOption(new EventActionHarvest());
		// With only Alchemist2 set, the multi-choice has a single outcome to choose.
		addOption(new EventActionMultiChoice()
		    .setChoice(new EventActionAlchemist2())
		    .choose());
		addOption(new EventActionSnail());

		base.create();
	}

	override public string txtEnter()
	{
		return TextManager.GetText("event_gennat_opt17");
	}
	
	#region ACTION
	
	[Serializable]
	public class EventActionAlchemist1 : EventAction
	{
		public EventActionAlchemist1(){}
		
		override public void init()
		{
			requiredUnit = BattleConfig.UnitType.Alchimiste;
			name = TextManager.GetText("event_choice_harvest");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		override public void execute()
		{
			setEventVisited();
			
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt17_res1a");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	[Serializable]
	public class EventActionAlchemist2 : EventAction
	{
		public EventActionAlchemist2(){}
		
		override public void init()
		{
			// requiredUnit is set to Alchimiste, yet execute applies the strength gain to the
			// whole group rather than to that unit.
			requiredUnit = BattleConfig.UnitType.Alchimiste;
			name = TextManager.GetText("event_choice_harvest");
			// Each harvest-labelled action costs WorldConfig.timeSearch minutes.
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		override public void execute()
		{
			setEventVisited();

			Army.GetInstance().groupGainStrenght(WorldConfig.gainStrenght);
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt17_res1b");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	[Serializable]
	public class EventActionHarvest : EventAction
	{
		public EventActionHarvest(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_harvest");
			// This action has the same label and time cost as the Alchimiste option; only the
			// result text differs.
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		override public void execute()
		{
			setEventVisited();
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt17_res1c");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	[Serializable]
	public class EventActionSnail : EventAction
	{
		public EventActionSnail(){}
		
		override public void init()
		{
			// init does not call base.init here, unlike the barn actions, so only the name and
			// time are assigned.
			name = TextManager.GetText("event_choice_feed_snail");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		override public void execute()
		{
			setEventVisited();
			
			// Group XP is granted before the result screen is built.
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt17_res2");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	#endregion
}
