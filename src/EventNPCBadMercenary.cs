/*
 * Interactive fight against a hostile mercenary whose unit type is drawn from the army. create
 * picks the type and sets its NPC, title and portrait; dispatchOpt1 builds a UnitGroupBadMercenary
 * of that type and offers the fight; winning grants quest loot.
 */
using System;

	[Serializable]
	public class EventNPCBadMercenary : EventNPCInteractive
	{

		/// <summary>
		/// Chosen in create and reused by dispatchOpt1 and txtReward, so the fight and the ending
		/// text name the same unit.
		/// </summary>
		public BattleConfig.UnitType unitType;

		public EventNPCBadMercenary () : base()
		{
			title = TextManager.GetText("event_randmercenary_name");
			spawnOnRoad = true;
			offsetYLabel = 4f;
			npc = EventLibrary.NPC.BARKA;
		}

		public override void create ()
		{
			// Set before base.create, so npc already matches the drawn type when the base runs;
			// the BARKA set in the constructor is only a default.
			unitType = Army.GetInstance ().getAvailableUnitType ();
			npc = EventLibrary.GetInstance().getNpc(unitType);
			base.create ();
			title = UnitUtils.getUnitName (unitType);
			portrait = UnitUtils.getSpriteQuestName(unitType);
		}

		public override string txtIntro ()
		{
			return TextManager.GetText("event_randmercenary_intro");
		}

		public override string txtOpt1 ()
		{
			return TextManager.GetText("event_randmercenary_opt1");
		}

		public override string txtReward ()
		{
			return StringUtils.Format(TextManager.GetText("event_randmercenary_ending"), UnitUtils.getUnitName(unitType));
		}

		public override void dispatchOpt1 ()
		{
			base.dispatchOpt1 ();
			UIEventConfig config = new UIEventConfig (this);
			battleUnitGroup = new UnitGroupBadMercenary(this.unitType);
			addOption(actFight);
			config.addChoices(false);
			config.txtDescription = txtOpt1();
			UnitySingletonPersistent<UIGame>.Instance.display (config);
		}

		public override void endFightWin ()
		{
			base.endFightWin ();
			actReward.loot = new EventLootQuest();
			actReward.loot.init();
			actReward.execute();
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(actReward.loot);
		}
		
	}
