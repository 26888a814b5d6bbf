/*
 * Eighth variant, made of a move-forward choice, two searches, and SpearMan and Alchimiste
 * choices. The searches differ only in setup: one is plain with drop booster 1, the other needs
 * one POTION_INVISIBILITY with drop booster 3. The SpearMan choice grants XP and FOOD_MEATPOISON
 * loot through the house's actLoot. The move-forward and Alchimiste choices end on a UIEventConfig
 * result screen.
 */
using UnityEngine;

[System.Serializable]
public class EventRuinedChurch8 : EventRuinedChurch
{
	public EventRuinedChurch8() : base()
	{
		
	}
	
	override public void  create()
	{
		addOption(new EventActionNormal1());
		// The plain search uses drop booster 1 and no item.
		addOption(new EventActionSearch().setDropBooster( 1 ) );
		// The potion search uses drop booster 3 and needs one POTION_INVISIBILITY.
		addOption(new EventActionSearch().setUseItem(true).setDropBooster( 3 ).setCheckItem( false ).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.POTION_INVISIBILITY, 1 ) ));
		addOption(new EventActionMercenary1());
		addOption(new EventActionMercenary2());
		base.create();
	}
	
	public override string txtEnter()
	{ 		return TextManager.GetText( "event_church_opt8" ); }
	

	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_move_forward" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt8_res1" );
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
			name = TextManager.GetText( "event_choice_get_rid_of" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt8_res2" );
			// The SpearMan's loot is FOOD_MEATPOISON with quantity 3.
			getHouse().actLoot.setLoot( new EventLootCustom().addItem( ItemLibrary.ITEM.FOOD_MEATPOISON).setQt( 3 ) );
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary2 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.Alchimiste;
			name = TextManager.GetText( "event_choice_mythology" );
		}
		
		public override void execute()
		{
			setEventVisited();

			// The Alchimiste gets unit XP and only a result screen, with no loot.
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt8_res3" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
}
