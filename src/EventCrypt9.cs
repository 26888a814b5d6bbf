/*
 * Defines a crypt variant with three choices. Staying costs the group 1 damage. A horseshoe choice
 * gives craft loot without using up the horseshoe. A crossbow choice grants that unit type XP.
 */
using UnityEngine;

[System.Serializable]
public class EventCrypt9 : EventCrypt
{
	public EventCrypt9()
	{
	}
	
	public override void create ()
	{
		addOption( new EventActionNormal1() );
		// The horseshoe is required for this option but is never consumed in Item1's execute.
		addOption( new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get( ItemLibrary.ITEM.UNIQUE_HORSESHOE, 1 )) );
		addOption( new EventActionMercenary1() );
		
		base.create ();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_crypt_opt9" );
	}

	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_stay" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// Costs 1 damage to the group before the result screen.
			Army.GetInstance().groupTakesDamages( 1 );
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt9_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}

	[System.Serializable]
	public class EventActionItem1 : EventAction
	{
		public override void init()
		{
			base.init();

			name = TextManager.GetText("item_special_dodge_name");
		}
		
		public override void execute()
		{
			setEventVisited();
		
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_crypt_opt9_res2" );
			// Craft loot with 3 items and a need count of 3, rebuilt on each execute.
			getHouse().actLoot.setLoot(new EventLootCraft().setNbItems(3).setNbNeedItems(3));
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();
			// requiredUnit is set after base.init(); it also selects which unit type receives XP
			// in execute.
			requiredUnit = BattleConfig.UnitType.CrossBowMan;
			
			name = TextManager.GetText( "event_choice_looking_for_clash" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt9_res3" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
}
