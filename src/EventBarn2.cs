/*
 * Defines the second barn variant with two repair options that cost different amounts of time,
 * plus a Mage option. The short repair only shows a text. The long one gives group XP and gold
 * loot. The Mage option grants XP to the Mage and opens a unique-item loot.
 */
using System;
using UnityEngine;

[Serializable]
public class EventBarn2 : EventBarn
{
	public EventBarn2()
	{
		
	}
	
	override public void create()
	{
		addOption(new EventActionNormal1());
		addOption(new EventActionNormal2());
		addOption(new EventActionMercenary1());

		base.create();
	}
	
	override public string txtEnter()
	{
		return TextManager.GetText("event_watermill_opt2");
	}
	
	#region ACTION
	
	[Serializable]
	public class EventActionNormal1 : EventAction
	{
		public EventActionNormal1(){}
		
		override public void init()
		{
			base.init();
			// This is set after base.init, so nothing base.init assigns to it overrides this
			// value.
			elapseMinutes = 180;
			// Converts minutes to whole hours for the label: 180 / 60 = 3.0, which rounds to 3.
			int hours = Mathf.RoundToInt((float)elapseMinutes/60);
			name = TextManager.GetText("event_choice_repair") + " " + StringUtils.Format(TextManager.GetText("ui_rest_hours"), hours);
		}
		
		override public void execute()
		{
			setEventVisited();
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_watermill_opt2_res1");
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
			elapseMinutes = 720;
			// 720 minutes gives 12 hours in the label.
			int hours = Mathf.RoundToInt((float)elapseMinutes/60);
			name = TextManager.GetText("event_choice_repair") + " " + StringUtils.Format(TextManager.GetText("ui_rest_hours"), hours);
		}
		
		override public void execute()
		{
			setEventVisited();
			
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);

			// Group XP is granted first, then the loot text and the gold loot are set before
			// execute shows them.
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_watermill_opt2_res2");
			getHouse().actLoot.setLoot (new EventLootGold().setNbItems(2).setNbNeedItems(2));
			getHouse().actLoot.execute();
		}
	}
	
	[Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public EventActionMercenary1(){}
		
		override public void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.Mage;
			name = TextManager.GetText("event_choice_study_plan");
		}
		
		override public void execute()
		{
			setEventVisited();

			// The XP goes to requiredUnit from init, which is the Mage.
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_watermill_opt2_res3");
			getHouse().actLoot.setLoot (new EventLootUniqueItem());
			getHouse().actLoot.execute();
		}
	}
	
	#endregion
}
