/*
 * Lieutenant Shear boss encounter: intro, Continue, then the UnitGroupLieutenantShear fight. A win
 * sets the run and profile defeat flags, grants boss loot and unlocks an achievement.
 */
using System;


	[Serializable]
	public class EventNPCLieutenantShear : EventNPCInteractive
	{

		public EventNPCLieutenantShear () : base()
		{
			title = TextManager.GetText("event_shear_name");
			// spawnOnRoad depends on the profile only when currentDifficulty is 0, where it stays
			// true until Shear has been beaten once; at other difficulties it keeps the base
			// value.
			if ((int)Player.GetInstance().currentDifficulty == 0) {
				spawnOnRoad = !ProfileSettings.GetInstance().hasDefeatShear;
			}
			offsetYLabel = 4f;
			npc = EventLibrary.NPC.LIEUTNANTSHEAR;
			portrait = "portrait_shear";
		}

		public override string txtIntro ()
		{
			return TextManager.GetText("event_shear_intro");
		}

		public override string txtOpt1 ()
		{
			return TextManager.GetText("event_shear_opt1");
		}

		public override string txtReward ()
		{
			return TextManager.GetText("event_shear_ending");
		}

		public override void dispatchOpt1 ()
		{
			base.dispatchOpt1 ();
			UIEventConfig config = new UIEventConfig (this);
			battleUnitGroup = new UnitGroupLieutenantShear();
			addOption(actFight);
			config.addChoices();
			config.txtDescription = txtOpt1();
			UnitySingletonPersistent<UIGame>.Instance.display (config);
		}

		public override void endFightWin ()
		{
			base.endFightWin ();
			Player.GetInstance().defeatShear = true;
			ProfileSettings.GetInstance().hasDefeatShear = true;
			actReward.loot = new EventLootBoss();
			actReward.loot.init();
			actReward.execute();
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(actReward.loot);
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_LIEUTNANT");
		}

		
	}
