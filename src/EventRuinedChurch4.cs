/*
 * Fourth variant, with five choices: a lullaby, a POTION_PA search, CrossBowMan and DarkDruid
 * choices, and a pillow choice. Apart from the lullaby, which shows a plain result screen, each
 * reward goes through the house's shared actLoot as EventLootBuilding. Only the drop booster and
 * text differ between them. Both mercenary choices grant their unit XP before setting up the loot.
 */
using UnityEngine;

[System.Serializable]
public class EventRuinedChurch4 : EventRuinedChurch
{
	public EventRuinedChurch4() : base()
	{
		
	}
	
	override public void  create()
	{
		addOption(new EventActionNormal1());
		// This is an item-using search needing one POTION_PA, with drop booster 3.
		addOption(new EventActionSearch().setUseItem(true).setDropBooster( 3 ).setCheckItem( false ).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.POTION_PA, 1 ) ));
		addOption(new EventActionMercenary1());
		addOption(new EventActionMercenary2());
		// The pillow choice is given one UNIQUE_PILLOW as its required item.
		addOption(new EventActionItem1().setCheckItem( false ).setItemRequired( ItemLibrary.get( ItemLibrary.ITEM.UNIQUE_PILLOW, 1 ) ));
		
		base.create();
	}
	
	
	public override string txtEnter()
	{ 		return TextManager.GetText( "event_church_opt4" ); }
	
	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_sing_lullaby" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt4_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.CrossBowMan;
			name = TextManager.GetText( "event_choice_commiserate_with" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt4_res2" );
			// Both mercenary choices give building loot with drop booster 2, below the search's 3
			// and the pillow's 4.
			getHouse().actLoot.setLoot( new EventLootBuilding().setDropBooster( 2 ) );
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
			name = TextManager.GetText( "event_choice_disapprove" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt4_res3" );
			getHouse().actLoot.setLoot( new EventLootBuilding().setDropBooster( 2 ) );
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionItem1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_lend_pillow" );
		}
		
		public override void execute()
		{
			// This execute() makes no bag call, and it goes straight to the loot.
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt4_res4" );
			// A drop booster of 4 is the highest of this variant's options.
			getHouse().actLoot.setLoot( new EventLootBuilding().setDropBooster( 4 ) );
			getHouse().actLoot.execute();
			
		}
	}
	



	
}
