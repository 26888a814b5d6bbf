/*
 * Builds a dispute encounter in which the party steps in as judge. A MultiChoice option holds two
 * judging outcomes. In one the hero takes damage and the house's existing loot is adjusted; in the
 * other bandits are added and battle loot is paid on win. An archer option and a book-of-bluff
 * option both pay meat through the house's actLoot.
 */
using System;

[Serializable]
public class EventCivilianGeneric14 : EventCivilianGeneric
{
	
	public EventCivilianGeneric14() : base()
	{
	}
	public override void create()
	{
		this.addOption(new EventActionMultiChoice().setChoice(new EventCivilianGeneric14.EventActionStepin1()).setChoice(new EventCivilianGeneric14.EventActionStepin2()).choose());
		this.addOption(new EventCivilianGeneric14.EventActionStepinUnit());
		this.addOption(new EventCivilianGeneric14.EventActionBluffSpecial().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF, 1)));
		base.create();
	}
	public override string txtEnter()
	{
		return TextManager.GetText("event_genciv_opt14");
	}
	[Serializable]
	public class EventActionStepin1 : EventAction
	{
		
		public EventActionStepin1() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_judge");
		}
		public override void execute()
		{
			this.setEventVisited();
			// This outcome never calls setLoot. It edits the loot already on actLoot, switching
			// off the chest and forcing a minimum quantity of 1.
			Army.GetInstance().unitTakesDamages(BattleConfig.UnitType.Hero, WorldConfig.loseHPUnitLess);
			this.getHouse().actLoot.loot.setChest(false);
			this.getHouse().actLoot.loot.setQtMin(1);
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt14_res1a");
			this.getHouse().actLoot.execute();
		}
	}
	[Serializable]
	public class EventActionStepin2 : EventAction
	{
		
		public EventActionStepin2() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_judge");
		}
		public override void execute()
		{
			this.setEventVisited();
			// Passing this action with the bandit group links the fight to it, so the win() below
			// builds the victory loot from the house difficulty.
			this.getHouse().addUnitGroup(new UnitGroupBandits(), this);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt14_res1b");
			uIEventConfig.addChoices(false);
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
		public override void win()
		{
			this.setEventVisited();
			this.getHouse().actLoot.txtLootCustom = this.getHouse().battleUnitGroup.txtBattleSuccess();
			this.getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(this.getHouse().difficulty));
			this.getHouse().actLoot.execute();
		}
	}
	[Serializable]
	public class EventActionStepinUnit : EventAction
	{
		
		public EventActionStepinUnit() : base()
		{
		}
		public override void init()
		{
			this.requiredUnit = BattleConfig.UnitType.Archer;
			this.name = TextManager.GetText("event_choice_judge");
		}
		public override void execute()
		{
			this.setEventVisited();
			// The archer is both the requirement and the XP recipient, getting gainXPUnit100. The
			// meat loot has at least two items.
			Army.GetInstance().unitGainXP(this.requiredUnit, WorldConfig.gainXPUnit100);
			this.getHouse().actLoot.setLoot(new EventLootMeat().setQtMin(2));
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt14_res3");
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
		}
		public override void execute()
		{
			this.setEventVisited();
			// The bluff pays meat with a minimum of 1, against 2 for the archer option, and gives
			// no XP or damage.
			this.getHouse().actLoot.setLoot(new EventLootMeat().setQtMin(1));
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt14_res2");
			this.getHouse().actLoot.execute();
		}
	}
}
