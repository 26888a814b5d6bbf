/*
 * Final boss encounter. The intro and Continue step come from EventNPCInteractive; dispatchOpt1
 * then sets the boss unit group and offers the fight. Winning marks the duke defeated, wins the
 * game and shows a Continue choice that switches the world map to EndStart.
 */
using System;


	[Serializable]
	public class EventFightFinalDukeBoss : EventNPCInteractive
	{

		public EventFightFinalDukeBoss () : base()
		{
			title = TextManager.GetText("event_boss_name");
			spawnOnRoad = true;
			offsetYLabel = 4f;
			npc = EventLibrary.NPC.FINALBOSS;
			battleTileset = TilesetLibrary.TILESET.CASTLE_INTERIOR;
			portrait = "portrait_duke";
		}

		public override string txtIntro ()
		{
			return TextManager.GetText("event_boss_intro");
		}

		public override string txtOpt1 ()
		{
			// Strictly more days than nbDaysToSaveTheKing gives the opt1 text; equal or fewer days
			// give opt2, so on exactly the limit the opt2 text shows.
			if (WorldTime.GetInstance().nbDays > WorldConfig.nbDaysToSaveTheKing) {
				return TextManager.GetText("event_boss_opt1");
			} else {
				return TextManager.GetText("event_boss_opt2");
			}
		}

		public override string txtReward ()
		{
			return TextManager.GetText("event_boss_res1");
		}

		public override void dispatchOpt1 ()
		{
			base.dispatchOpt1 ();
			UIEventConfig config = new UIEventConfig (this);
			battleUnitGroup = new UnitGroupFinalBoss();
			addOption(actFight);
			config.addChoices();
			config.txtDescription = txtOpt1();
			UnitySingletonPersistent<UIGame>.Instance.display (config);
		}

		public override void endFightWin ()
		{
			base.endFightWin ();
			Player.GetInstance().defeatFinalDuke = true;
			WorldMapState.GetInstance().winTheGame();
			UIEventConfig config = new UIEventConfig (this);
			// Built and linked by hand because it goes straight into the config rather than
			// through addOption.
			EventAction continueEvt = new EventFightFinalDukeBoss.EventActionContinueEnd();
			continueEvt.init();
			continueEvt.evtLinked = this;
			config.addChoice(continueEvt);
			config.txtDescription = txtReward();
			UnitySingletonPersistent<UIGame>.Instance.display (config);
		}

		[Serializable]
		public class EventActionContinueEnd : EventAction
		{
			public EventActionContinueEnd () :base()
			{
				
			}
			
			public override void init ()
			{
				name = TextManager.GetText("story_choice_continue");
			}
			
			public override void execute ()
			{
				WorldMapState.GetInstance().changeState(WorldMapState.State.EndStart);
			}
		}

		
	}
