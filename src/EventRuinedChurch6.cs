/*
 * Sixth variant, with six choices and no item requirement or search. Two choices are open to any
 * party: one heals the group and one damages it. Four choices are tied to a unit type, and each
 * grants that unit XP. Among those four, the SpearMan and Assassin choices route rewards through
 * the house's shared actLoot. The StandardBearer and Alchimiste choices end on a UIEventConfig
 * result screen. Every action marks the event visited first.
 */
using UnityEngine;

[System.Serializable]
public class EventRuinedChurch6 : EventRuinedChurch
{
	public EventRuinedChurch6() : base()
	{
		
	}
	
	override public void  create()
	{
		addOption(new EventActionNormal1());
		addOption(new EventActionNormal2());
		addOption(new EventActionMercenary1());
		addOption(new EventActionMercenary2());
		addOption(new EventActionMercenary3());
		addOption(new EventActionMercenary4());
		base.create();
	}
	
	public override string txtEnter()
	{ 		return TextManager.GetText( "event_church_opt6" ); }
	
	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_participate" );
		}
		
		public override void execute()
		{
			setEventVisited();
			// The participate choice heals with groupGetHeal(2) and shows a result screen.
			Army.GetInstance().groupGetHeal(2);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt6_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
	
	[System.Serializable]
	public class EventActionNormal2 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_mess_up" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// The mess-up choice costs the group groupTakesDamages(1) and gives no reward besides
			// its result text.
			Army.GetInstance().groupTakesDamages(1);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt6_res2" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.SpearMan;
			name = TextManager.GetText( "event_choice_play_cards" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt6_res3" );
			// The card game pays EventLootGold with quantity 2.
			getHouse().actLoot.setLoot( new EventLootGold().setQt( 2 ) );
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary2 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.StandardBearer;
			name = TextManager.GetText( "event_choice_speech" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			// The speech grants unit XP and also groupGetHeal(3), more than participating (2).
			Army.GetInstance().groupGetHeal(3);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt6_res4" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary3 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.Alchimiste;
			name = TextManager.GetText( "event_choice_participate_firework" );
		}
		
		public override void execute()
		{
			setEventVisited();
			// Only this choice in this variant uses gainXPUnit100; the other three unit choices
			// use gainXPUnit50.
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit100);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt6_res5" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}

	[System.Serializable]
	public class EventActionMercenary4 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.Assassin;
			name = TextManager.GetText( "event_choice_sabotate_ceremony" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt6_res6" );
			// The sabotage choice gives building loot with drop booster 2 through the shared
			// actLoot.
			getHouse().actLoot.setLoot( new EventLootBuilding().setDropBooster( 2 ) );
			getHouse().actLoot.execute();
		}
	}
	
}
