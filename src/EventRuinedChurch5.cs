/*
 * Fifth variant, made of a sermon choice, a plain search, StandardBearer and Paladin choices, and
 * a beer choice. Each nested action marks the event visited and then either heals the group and
 * shows a result screen, or hands gold loot to the house's actLoot. The mercenary choices grant XP
 * to their required unit first. The beer choice spends one FOOD_BEER before healing.
 */
using UnityEngine;

[System.Serializable]
public class EventRuinedChurch5 : EventRuinedChurch
{
	public EventRuinedChurch5() : base()
	{
		
	}
	
	override public void  create()
	{
		addOption(new EventActionNormal1());
		// This search is set up without an item, with only drop booster 1.
		addOption(new EventActionSearch().setDropBooster( 1 ) );
		addOption(new EventActionMercenary1());
		addOption(new EventActionMercenary2());
		addOption(new EventActionItem1().setCheckItem( false ).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.FOOD_BEER, 1 )));
		base.create();
	}
	
	public override string txtEnter()
	{ 		return TextManager.GetText( "event_church_opt5" ); }

	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_sermonise" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt5_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.StandardBearer;
			name = TextManager.GetText( "event_choice_join_in" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			// The StandardBearer earns unit XP and the group also gets groupGetHeal(2).
			Army.GetInstance().groupGetHeal(2);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt5_res2" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary2 : EventAction
	{
		public override void init()
		{
			base.init();
			requiredUnit = BattleConfig.UnitType.Paladin;
			name = TextManager.GetText( "event_choice_defy" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_church_opt5_res3" );
			// The Paladin's reward is EventLootGold with quantity 4 rather than a result screen.
			getHouse().actLoot.setLoot( new EventLootGold().setQt( 4 ) );
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionItem1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "event_choice_participate" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// This is skipped when no item is set or the id is EMPTY; with the create() setup, one
			// FOOD_BEER is consumed.
			if (itemRequired!=null && itemRequired.id!=ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get( itemRequired.id );
				Bag.GetInventory().consume(item, itemRequired.quantity);
			}
			// The beer choice heals with groupGetHeal(4), twice the argument given by the
			// StandardBearer choice.
			Army.GetInstance().groupGetHeal(4);
			
			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_church_opt5_res4" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
	
}
