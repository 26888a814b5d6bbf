/*
 * Defines the third barn variant with three options: a drink option that only shows a text, an
 * Alchimiste option that grants potion loot, and a Mage option that grants XP and shows a text.
 * Each action marks the event visited before applying its effect.
 */
using System;
using UnityEngine;

[Serializable]
public class EventBarn3 : EventBarn
{
	public EventBarn3()
	{
		
	}
	
	override public void create()
	{
		addOption(new EventActionNormal1());
		addOption(new EventActionMercenary1());
		addOption(new EventActionMercenary2());

		base.create();
	}
	
	override public string txtEnter()
	{
		return TextManager.GetText("event_watermill_opt3");
	}
	
	#region ACTION
	
	[Serializable]
	public class EventActionNormal1 : EventAction
	{
		public EventActionNormal1(){}
		
		override public void init()
		{
			base.init();
			name = TextManager.GetText("event_choice_drink");
		}
		
		override public void execute()
		{
			setEventVisited();
			
			// Builds a result screen for the house, with its choices added, showing the drink
			// outcome.
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_watermill_opt3_res1");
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
			requiredUnit = BattleConfig.UnitType.Alchimiste;
			name = TextManager.GetText("event_choice_make_potions");
		}
		
		override public void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_watermill_opt3_res2");
			// Potion loot with both item counts set to 3, labelled by the text assigned just
			// above.
			getHouse().actLoot.setLoot (new EventLootPotion().setNbItems(3).setNbNeedItems(3));
			getHouse().actLoot.execute();
		}
	}
	
	[Serializable]
	public class EventActionMercenary2 : EventAction
	{
		public EventActionMercenary2(){}
		
		override public void init()
		{
			base.init();
			// The Mage set here is the unit that gains XP in execute.
			requiredUnit = BattleConfig.UnitType.Mage;
			name = TextManager.GetText("event_choice_mythology");
		}
		
		override public void execute()
		{
			setEventVisited();

			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_watermill_opt3_res3");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	#endregion
}
