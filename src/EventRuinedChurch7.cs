/*
 * Seventh variant, made of an attack choice, a help choice, and Assassin and DarkDruid choices.
 * The attack choice gives group XP and a result screen. The help choice damages the group and then
 * pays gold. The two unit choices grant XP and hand a custom item loot to the house's actLoot. For
 * those loot choices, the loot text is set before the loot object, and actLoot.execute() runs
 * last.
 */
using UnityEngine;

[System.Serializable]
public class EventRuinedChurch7 : EventRuinedChurch
{
	public EventRuinedChurch7() : base()
	{
		
	}
	
	override public void  create()
	{
		addOption(new EventActionNormal1());
		addOption(new EventActionNormal2());
		addOption(new EventActionMercenary1());
		addOption(new EventActionMercenary2());
		base.create();
	}
	
	public override string txtEnter()
	{ 		return TextManager.GetText( "event_church_opt7" ); }

	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_attack" );
		}
		
		public override void execute()
		{
			setEventVisited();
			// Attack gives only group XP (gainXPGroup50) and a result screen.
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt7_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
	
	[System.Serializable]
	public class EventActionNormal2 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_help" );
		}
		
		public override void execute()
		{
			setEventVisited();
			// The damage of 1 is applied before the gold loot of quantity 4 is set up.
			Army.GetInstance().groupTakesDamages(1);
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt7_res2" );
			getHouse().actLoot.setLoot( new EventLootGold().setQt( 4 ) );
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.Assassin;
			name = TextManager.GetText( "event_choice_steal" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt7_res3" );
			// The Assassin's loot is RECYCLE_TOOLS with quantity 2.
			getHouse().actLoot.setLoot( new EventLootCustom().addItem( ItemLibrary.ITEM.RECYCLE_TOOLS).setQt( 2 ) );
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary2 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.DarkDruid;
			name = TextManager.GetText( "event_choice_applaud" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt7_res4" );
			// The DarkDruid's loot is a single CRAFT_GOLD (quantity 1).
			getHouse().actLoot.setLoot( new EventLootCustom().addItem( ItemLibrary.ITEM.CRAFT_GOLD).setQt( 1 ) );
			getHouse().actLoot.execute();
		}
	}
}
