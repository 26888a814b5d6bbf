/*
 * Defines a crypt variant with three choices: a 180-minute search, a compass choice and a
 * spear-man search. Each choice pays out through the house's loot action. The compass choice
 * requires a unique compass but does not consume it, and gives 5 gold. The spear-man search takes
 * 360 minutes and gives a unique item.
 */
using UnityEngine;

[System.Serializable]
public class EventCrypt4 : EventCrypt
{
	public EventCrypt4()
	{
	}
	
	public override void create ()
	{
		addOption( new EventActionNormal1() );
		// setCheckItem(false) is set together with the compass requirement; execute below never
		// removes the compass from the inventory.
		addOption( new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.UNIQUE_COMPASS, 1 ) ));
		addOption( new EventActionMercenary1() );

		base.create ();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_crypt_opt4" );
	}

	[System.Serializable]
	public class EventActionNormal1 : EventActionSearchCustom
	{
		public override void init()
		{
			// Set before base.init() so the search initialization sees 180 minutes.
			elapseMinutes = 180;
			base.init();
		}
		
		public override void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_crypt_opt4_res1" );
			getHouse().actLoot.setLoot(new EventLootBuilding().setDropBooster(2));
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionItem1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "item_special_compass_name" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_crypt_opt4_res2" );
			// A fixed loot of exactly 5 gold, built fresh on each execute.
			getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.GOLD).setQt(5));
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary1 : EventActionSearchCustom
	{
		public override void init()
		{
			// The duration is set before base.init(), but the required unit is set after it, so
			// base init runs before the spear-man requirement exists.
			elapseMinutes = 360;
			base.init();
			requiredUnit = BattleConfig.UnitType.SpearMan;
		}

		public override void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_crypt_opt4_res3" );
			getHouse().actLoot.setLoot(new EventLootUniqueItem());
			getHouse().actLoot.execute();
		}
	}
}
