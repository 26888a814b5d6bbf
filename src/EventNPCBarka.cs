/*
 * Barka boss encounter on the interactive NPC flow: intro, Continue, then the UnitGroupBarka
 * fight. A win records the defeat for this run and in the profile, grants boss loot and unlocks an
 * achievement.
 */
using System;


	[Serializable]
	public class EventNPCBarka : EventNPCInteractive
	{

		public EventNPCBarka () : base()
		{
			title = TextManager.GetText("event_barka_name");
			// spawnOnRoad depends on the profile only when currentDifficulty is 0, where it stays
			// true until Barka has been beaten once; at other difficulties it keeps the base
			// value.
			if ((int)Player.GetInstance().currentDifficulty == 0) {
				spawnOnRoad = !ProfileSettings.GetInstance().hasDefeatBarka;
			}
			offsetYLabel = 4f;
			npc = EventLibrary.NPC.BARKA;
			portrait = "portrait_barka";
		}

		public override string txtIntro ()
		{
			return TextManager.GetText("event_barka_intro");
		}

		public override string txtOpt1 ()
		{
			return TextManager.GetText("event_barka_opt1");
		}

		public override string txtReward ()
		{
			return TextManager.GetText("event_barka_ending");
		}

		public override void dispatchOpt1 ()
		{
			base.dispatchOpt1 ();
			UIEventConfig config = new UIEventConfig (this);
			battleUnitGroup = new UnitGroupBarka();
			addOption(actFight);
			config.addChoices();
			config.txtDescription = txtOpt1();
			UnitySingletonPersistent<UIGame>.Instance.display (config);
		}

		public override void endFightWin ()
		{
			base.endFightWin ();
			Player.GetInstance().defeatBarka = true;
			ProfileSettings.GetInstance().hasDefeatBarka = true;
			actReward.loot = new EventLootBoss();
			actReward.loot.init();
			actReward.execute();
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(actReward.loot);
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_COMMAND");
		}

		
	}
