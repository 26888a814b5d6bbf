/*
 * Defines a hard crypt variant with a standard-bearer unit group and two choices, each of which
 * grants XP and then shows a follow-up screen. The group's XP goes to the whole army, while the
 * recognition choice grants XP only to the unit type it requires. A fight won here pays out battle
 * loot scaled by the difficulty set in create.
 */
using UnityEngine;

[System.Serializable]
public class EventCrypt1 : EventCrypt
{
	public EventCrypt1()
	{
	}
	
	public override void create ()
	{
		// Difficulty is set before base.create and is read again in endFightWin to scale the
		// battle loot.
		difficulty = DIFFICULTY.HARD;

		addOption( new EventActionNormal1() );
		// Registers the enemy group between the two options; battleUnitGroup later supplies the
		// victory text.
		addUnitGroup(new UnitGroupEventPeasantStandardbearer());

		addOption( new EventActionMercenary1() );

		base.create ();
	}

	public override void endFightWin()
	{
		actLoot.txtLootCustom = battleUnitGroup.txtBattleSuccess();
		actLoot.setLoot(new EventLootBattle().setDifficulty(difficulty));
		
		actLoot.execute();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText( "event_crypt_opt1" );
	}

	[System.Serializable]
	public class EventActionNormal1 : EventAction
	{
		public override void init()
		{
			base.init();

			name = TextManager.GetText( "event_choice_talk_to_sb" );
		}

		public override void execute()
		{
			setEventVisited();
			
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);

			// The follow-up screen is built for the same house, and addChoices() puts its choices
			// on it before display.
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt1_res1" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}

	[System.Serializable]
	public class EventActionMercenary1 : EventAction
	{
		public override void init()
		{
			base.init();
			// The same enum value drives both the option's unit requirement and which unit type
			// receives the XP in execute.
			requiredUnit = BattleConfig.UnitType.StandardBearer;

			name = TextManager.GetText( "event_choice_recognize" );
		}
		
		public override void execute()
		{
			setEventVisited();
			
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			UIEventConfig info = new UIEventConfig(getHouse());
			info.addChoices();
			
			info.txtDescription = TextManager.GetText( "event_crypt_opt1_res2" );
			UnitySingletonPersistent<UIGame>.Instance.display( info );
		}
	}
}
