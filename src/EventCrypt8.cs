/*
 * Defines a crypt variant with four choices and no leave button. Each of the three common choices
 * costs the group 1 damage. Two of them end on a text screen, and the third gives building loot
 * with booster 2. A dark-druid choice avoids the damage and grants that unit type XP.
 */
using UnityEngine;

[System.Serializable]
public class EventCrypt8 : EventCrypt
{
	public EventCrypt8()
	{
	}
	
	public override void create ()
	{
		addOption( new EventActionNormal1() );
		addOption( new EventActionNormal2() );
		addOption( new EventActionNormal3() );
		addOption( new EventActionMercenary1() );

		// With the leave button hidden, every way out of this variant goes through one of the four
		// options.
		actEnter.displayLeave = false;

		base.create ();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_crypt_opt8" );
	}

	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_pet_them" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// Petting and helping (the next option) have the same effect, 1 group damage, and
			// differ only in text.
			Army.GetInstance().groupTakesDamages( 1 );
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt8_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
	
	[System.Serializable]
	public class EventActionNormal2 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_help_them" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			Army.GetInstance().groupTakesDamages( 1 );
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt8_res2" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
	
	[System.Serializable]
	public class EventActionNormal3 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_kill_them" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// The damage is applied before the loot runs, so the loot appears after the cost has
			// been taken.
			Army.GetInstance().groupTakesDamages( 1 );

			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_crypt_opt8_res3" );
			getHouse().actLoot.setLoot(new EventLootBuilding().setDropBooster(2));
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			requiredUnit = BattleConfig.UnitType.DarkDruid;
			name = TextManager.GetText( "event_choice_mythology" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// This is the only option in this variant that does not damage the group.
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt8_res4" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
}
