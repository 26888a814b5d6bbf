/*
 * Second variant, made of an explore choice that starts a fight, a potion-using search and a Scout
 * choice. Explore adds a peasant-zombie group to the house and shows a screen built with
 * addChoices(false). When that fight is won, win() fills the shared actLoot from the battle
 * group's success text and the house difficulty. The Scout choice grants XP and building loot with
 * drop booster 2.
 */
using UnityEngine;

[System.Serializable]
public class EventRuinedChurch2 : EventRuinedChurch
{
	public EventRuinedChurch2() : base()
	{
		
	}
	
	override public void  create()
	{
		addOption(new EventActionNormal1());
		addOption(new EventActionSearch().setUseItem(true).setDropBooster( 3 ).setCheckItem( false ).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.POTION_SPEED, 1 ) ));
		addOption(new EventActionMercenary1());
		base.create();
	}	
	

	public override string txtEnter()
	{ 		return TextManager.GetText( "event_church_opt2" ); }


	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_explore" );
			// This is assigned after base.init(), so it overrides any elapseMinutes value the base
			// init set.
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute()
		{
			setEventVisited();
			
			getHouse().addUnitGroup(new UnitGroupPeasantZombie(), this, false);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices( false );
			config.txtDescription = TextManager.GetText( "event_church_opt2_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
			
		}
		
		override public void win()
		{
			// win() marks the event visited on its own, separately from execute().
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
			getHouse().actLoot.setLoot( new EventLootBattle().setDifficulty(getHouse().difficulty) );
			getHouse().actLoot.execute();
		}
		
		
	}


	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.Scout;
			name = TextManager.GetText( "event_choice_send_eagle" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt2_res2" );
			getHouse().actLoot.setLoot( new EventLootBuilding().setDropBooster( 2 ) );
			getHouse().actLoot.execute();
		}

	}

}
