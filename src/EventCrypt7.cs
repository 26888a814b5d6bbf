/*
 * Defines a crypt variant with three choices. A 540-minute search hurts the group. A
 * robustness-potion choice consumes the potion and gives building loot with booster 3. A paladin
 * choice gives that unit type XP and 2 damage in exchange for a unique item.
 */
using UnityEngine;

[System.Serializable]
public class EventCrypt7 : EventCrypt
{
	public EventCrypt7()
	{
	}
	
	public override void create ()
	{
		addOption( new EventActionNormal1() );
		addOption( new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.POTION_ROBUSTNESS, 1 )) );
		addOption( new EventActionMercenary1() );

		base.create ();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_crypt_opt7" );
	}

	[System.Serializable]
	public class EventActionNormal1 : EventActionSearchCustom
	{
		public override void init()
		{
			// Set before base.init(), so the search setup sees the 540-minute duration.
			elapseMinutes = 540;
			base.init();
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// The long search gives only 1 damage to the group and a text screen, no loot.
			Army.GetInstance().groupTakesDamages( 1 );
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt7_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();

			requiredUnit = BattleConfig.UnitType.Paladin;
			name = TextManager.GetText( "event_choice_cross_on_forward" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// XP is given before damage, and both target the required paladin type rather than the
			// whole group.
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			Army.GetInstance().unitTakesDamages(requiredUnit, 2 );

			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_crypt_opt7_res2" );
			getHouse().actLoot.setLoot(new EventLootUniqueItem());
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionItem1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_search" );
			// Set after base.init(), so this value replaces any duration the base init may have
			// assigned.
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// The potion is removed only when a non-EMPTY item is set; otherwise the loot is still
			// granted.
			if( itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY )
			{
				Item item = Bag.GetInventory().get( itemRequired.id );
				Bag.GetInventory().consume(item, itemRequired.quantity);
			}

			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_crypt_opt7_res3" );
			getHouse().actLoot.setLoot(new EventLootBuilding().setDropBooster(3));
			getHouse().actLoot.execute();
		}
	}
}
