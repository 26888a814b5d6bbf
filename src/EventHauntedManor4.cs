/*
 * Defines another haunted-manor variant with two timed search choices, a potion choice and a Scout
 * choice. The two searches subclass EventActionSearchCustom and set elapseMinutes before calling
 * base.init(). They hand gold loot to the house's shared actLoot, assigning its text and then its
 * loot before executing it. The potion choice spends POTION_SPEED and gives the same gold quantity
 * as the longer search. The Scout choice grants XP and shows a result screen instead.
 */
using UnityEngine;

[System.Serializable]
public class EventHauntedManor4 : EventHauntedManor
{
	public EventHauntedManor4() : base()
	{
		
	}
	
	override public void create()
	{
		addOption(new EventActionNormal1());
		addOption(new EventActionNormal2());
		addOption(new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.POTION_SPEED, 1 ) ));
		addOption(new EventActionMercenary1());
		
		base.create();
	}

	
	public override string txtEnter()
	{ 		return TextManager.GetText( "event_manor_opt4" ); }
	

	[System.Serializable]
	public class EventActionNormal1 : EventActionSearchCustom
	{
		public override void init ()
		{
			// This is assigned before base.init(), so any read of elapseMinutes inside the base
			// init already sees 180 (three hours), traded here for gold with quantity 4.
			elapseMinutes = 180;
			base.init ();
		}

		public override void execute()
		{
			setEventVisited();
			
			
			// The text and the loot are both set on the shared actLoot before execute() runs, so
			// that run uses this option's values.
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_manor_opt4_res1" );
			getHouse().actLoot.setLoot( new EventLootCustom().addItem( ItemLibrary.ITEM.GOLD ).setQt( 4 ) );
			getHouse().actLoot.execute();
			
		}
	}
	
	[System.Serializable]
	public class EventActionNormal2 : EventActionSearchCustom
	{
		public override void init()
		{
			// At 540 minutes this search takes three times as long as the 180-minute one, for
			// twice the gold quantity (8 against 4).
			elapseMinutes = 540;
			base.init();
		}
		
		public override void execute()
		{
			setEventVisited();
			
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_manor_opt4_res2" );
			getHouse().actLoot.setLoot( new EventLootCustom().addItem( ItemLibrary.ITEM.GOLD ).setQt( 8 ) );
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionItem1 : EventAction
	{
		public override void init()
		{
			base.init();
			name = TextManager.GetText( "ui_use" );
		}
		
		public override void execute()
		{
			setEventVisited();

			// Consumption is skipped when no item is set or its id is EMPTY. With the create()
			// setup, one POTION_SPEED is taken.
			if (itemRequired!=null && itemRequired.id!=ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get( itemRequired.id );
				Bag.GetInventory().consume(item, itemRequired.quantity);
			}
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_manor_opt4_res3" );
			getHouse().actLoot.setLoot( new EventLootCustom().addItem( ItemLibrary.ITEM.GOLD ).setQt( 8 ) );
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
			name = TextManager.GetText( "event_choice_be_indignant" );
		}
		
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

			UIEventConfig config = new UIEventConfig(getHouse());
			config.addChoices();
			config.txtDescription = TextManager.GetText( "event_manor_opt4_res4" );
			UnitySingletonPersistent<UIGame>.Instance.display( config );
		}
	}
}
