/*
 * Builds a confrontation in which the party can stun someone, with four options. The stun
 * MultiChoice either damages a random army unit or starts a fight with guards. A paladin option
 * raises strength and pays gold, and a bluff option and a search option both cost search time. The
 * random-unit outcomes pick one unit and use it both for the damage and for the name formatted
 * into the result text.
 */
using System;

[Serializable]
public class EventCivilianGeneric17 : EventCivilianGeneric
{
	
	public EventCivilianGeneric17() : base()
	{
	}
	public override void create()
	{
		this.addOption(new EventActionMultiChoice().setChoice(new EventCivilianGeneric17.EventActionStun1()).setChoice(new EventCivilianGeneric17.EventActionStun2()).choose());
		this.addOption(new EventCivilianGeneric17.EventActionStunUnit());
		this.addOption(new EventCivilianGeneric17.EventActionBluffSpecial().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF, 1)));
		this.addOption(new EventCivilianGeneric17.EventActionSearchSpecial());
		base.create();
	}
	public override string txtEnter()
	{
		return TextManager.GetText("event_genciv_opt17");
	}
	[Serializable]
	public class EventActionStun1 : EventAction
	{
		
		public EventActionStun1() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_stun");
		}
		public override void execute()
		{
			this.setEventVisited();
			// The single randomUnit supplies both the type that takes damage and the name passed
			// to StringUtils.Format, so the text names the unit that was hurt.
			Unit randomUnit = Army.GetInstance().getRandomUnit();
			Army.GetInstance().unitTakesDamages(randomUnit.type, WorldConfig.loseHPUnitLess);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = StringUtils.Format(TextManager.GetText("event_genciv_opt17_res1a"), new object[]
			{
				randomUnit.getName()
			});
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
	}
	[Serializable]
	public class EventActionStun2 : EventAction
	{
		
		public EventActionStun2() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_stun");
		}
		public override void execute()
		{
			this.setEventVisited();
			// Guards are the enemy in this outcome; addChoices(false) is used for the screen
			// before the fight.
			this.getHouse().addUnitGroup(new UnitGroupGuard(), this);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt17_res1b");
			uIEventConfig.addChoices(false);
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
		public override void win()
		{
			this.setEventVisited();
			// On win, the loot text comes from the guard group and the battle loot is set to the
			// house's difficulty.
			this.getHouse().actLoot.txtLootCustom = this.getHouse().battleUnitGroup.txtBattleSuccess();
			this.getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(this.getHouse().difficulty));
			this.getHouse().actLoot.execute();
		}
	}
	[Serializable]
	public class EventActionStunUnit : EventAction
	{
		
		public EventActionStunUnit() : base()
		{
		}
		public override void init()
		{
			this.requiredUnit = BattleConfig.UnitType.Paladin;
			this.name = TextManager.GetText("event_choice_stun");
		}
		public override void execute()
		{
			this.setEventVisited();
			// The paladin gains strength (gainStrenght) instead of XP, and the party also receives
			// default gold loot.
			Army.GetInstance().unitGainStrength(this.requiredUnit, WorldConfig.gainStrenght);
			this.getHouse().actLoot.setLoot(new EventLootGold());
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt17_res1c");
			this.getHouse().actLoot.execute();
		}
	}
	[Serializable]
	public class EventActionBluffSpecial : EventAction
	{
		
		public EventActionBluffSpecial() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_bluff");
			// The bluff costs search time and, beyond its text, has no effect; it does not consume
			// the book it requires.
			this.elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			this.setEventVisited();
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt17_res2");
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
	}
	[Serializable]
	public class EventActionSearchSpecial : EventAction
	{
		
		public EventActionSearchSpecial() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_search");
			this.elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			this.setEventVisited();
			// The search follows the same random-unit damage pattern as the first stun outcome,
			// with the res3 text key.
			Unit randomUnit = Army.GetInstance().getRandomUnit();
			Army.GetInstance().unitTakesDamages(randomUnit.type, WorldConfig.loseHPUnitLess);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = StringUtils.Format(TextManager.GetText("event_genciv_opt17_res3"), new object[]
			{
				randomUnit.getName()
			});
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
	}
}
