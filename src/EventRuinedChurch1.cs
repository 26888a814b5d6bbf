/*
 * First ruined-church variant. create() registers an introduce choice, a lie choice, a
 * potion-using search and an Archer choice. It also sets actEnter.displayLeave to false before
 * base.create(). The introduce choice ends in SCROLL_XP loot through the house's actLoot. The lie
 * and Archer choices show a result screen with fresh choices, and the Archer choice also grants
 * that unit XP.
 */
using UnityEngine;

[System.Serializable]
public class EventRuinedChurch1 : EventRuinedChurch
{
	public EventRuinedChurch1() : base()
	{

	}

	override public void  create()
	{
		addOption(new EventActionNormal1());
		addOption(new EventActionNormal2());
		// This search is flagged to use an item: one POTION_AGILITY is required and the drop
		// booster is 3. Variants 2, 4 and 8 repeat this pattern with other potions.
		addOption(new EventActionSearch().setUseItem(true).setDropBooster( 3 ).setCheckItem( false ).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.POTION_AGILITY, 1 ) ));
		addOption(new EventActionMercenary1());
		// Of the church variants here, only this one sets actEnter.displayLeave to false.
		actEnter.displayLeave = false;
		base.create();
	}	
	
	public override string txtEnter()
	{ 		return TextManager.GetText( "event_church_opt1" ); }
	
	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_introduice_yourself" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt1_res1" );
			// No setQt call is made, so the SCROLL_XP quantity is whatever EventLootCustom uses by
			// default.
			getHouse().actLoot.setLoot( new EventLootCustom().addItem( ItemLibrary.ITEM.SCROLL_XP) );
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionNormal2 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_lie" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt1_res2" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
			
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.Archer;
			name = TextManager.GetText( "event_choice_be_facing" );
		}
		
		public override void execute()
		{
			setEventVisited();

			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt1_res3" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
}
