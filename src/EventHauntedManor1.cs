/*
 * Defines a hard manor variant with four choices. Two choices heal, a burglary choice gives
 * dishes, and a refusal adds a skeleton group. Unlike the crypt runaway, the refusal adds the
 * group on top of the existing options rather than clearing them. A won fight gives battle loot
 * scaled by the hard difficulty.
 */
using UnityEngine;

[System.Serializable]
public class EventHauntedManor1 : EventHauntedManor
{
	public EventHauntedManor1()
	{
	}
	
	public override void create ()
	{
		addOption( new EventActionNormal1() );
		addOption( new EventActionNormal2() );
		addOption( new EventActionMercenary1() );
		addOption( new EventActionMercenary2() );
		// Difficulty is set after the options but before base.create, and endFightWin reads it for
		// the battle loot.
		difficulty = DIFFICULTY.HARD;

		base.create ();
	}

	public override void endFightWin()
	{
		// The victory text comes from whichever unit group fought, here the skeletons that Normal2
		// adds.
		actLoot.txtLootCustom = battleUnitGroup.txtBattleSuccess();
		actLoot.setLoot(new EventLootBattle().setDifficulty(difficulty));
		
		actLoot.execute();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_manor_opt1" );
	}

	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_accept_politely" );
		}

		public override void execute()
		{
			setEventVisited();
			
			// Heals the group by 3 and shows a text screen; this is the largest heal among these
			// options.
			Army.GetInstance().groupGetHeal( 3 );
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_manor_opt1_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}

	[System.Serializable]
	public class EventActionNormal2 : EventAction
	{
		public override void init()
		{
			base.init();
			
			name = TextManager.GetText( "event_choice_refuse_attack" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			UIEventConfig info = new UIEventConfig(getHouse());
			// Adds the enemy group to the house without clearing its options, then builds the
			// follow-up with addChoices(false).
			getHouse().addUnitGroup(new UnitGroupSkeleton());
			
			info.addChoices( false );
			
			info.txtDescription = TextManager.GetText( "event_manor_opt1_res2" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
	
	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();

			requiredUnit = BattleConfig.UnitType.Assassin;
			name = TextManager.GetText( "event_choice_burgle" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			getHouse().actLoot.txtLootCustom = TextManager.GetText( "event_manor_opt1_res3" );
			// Gives exactly 2 of the dishes item through the shared loot action.
			getHouse().actLoot.setLoot(new EventLootCustom().addItem( ItemLibrary.ITEM.RECYCLE_DISHES).setQt( 2 ));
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
			name = TextManager.GetText( "event_choice_hit_on" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			// The XP goes only to the dark-druid unit type, while the heal of 2 applies to the
			// whole group.
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			Army.GetInstance().groupGetHeal( 2 );
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_manor_opt1_res4" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
}
