/*
 * Builds a civilian event with five options, each an EventAction subclass whose execute() settles
 * the outcome. Every execute first marks the event visited. It then either applies army changes
 * and opens a UIEventConfig screen for the house, or fills the house's shared actLoot with gold
 * and custom text and runs it. Two options set requiredUnit in init, and execute later uses that
 * same field for the XP or damage. The bluff option is tied to one book-of-bluff item.
 */
using System;

[Serializable]
public class EventCivilianGeneric12 : EventCivilianGeneric
{
	
	public EventCivilianGeneric12() : base()
	{
	}
	public override void create()
	{
		this.addOption(new EventCivilianGeneric12.EventActionReconcile());
		this.addOption(new EventCivilianGeneric12.EventActionReconcileUnit());
		this.addOption(new EventCivilianGeneric12.EventActionSide());
		this.addOption(new EventCivilianGeneric12.EventActionSideUnit());
		// The bluff option requires one UNIQUE_BOOKOFBLUFF and has setCheckItem(false) applied.
		// Its execute never consumes the book. base.create() is called only after all five options
		// are added.
		this.addOption(new EventCivilianGeneric12.EventActionBluffSpecial().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF, 1)));
		base.create();
	}
	public override string txtEnter()
	{
		return TextManager.GetText("event_genciv_opt12");
	}
	[Serializable]
	public class EventActionReconcile : EventAction
	{
		
		public EventActionReconcile() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_reconcile");
		}
		public override void execute()
		{
			this.setEventVisited();
			// Reconciling without a unit is a text-only result: no army change or loot, just a
			// description and the house's choices.
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt12_res1a");
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
	}
	[Serializable]
	public class EventActionReconcileUnit : EventAction
	{
		
		public EventActionReconcileUnit() : base()
		{
		}
		public override void init()
		{
			// requiredUnit is set here and read again in execute, so the unit that gains XP is
			// always the unit type this option required.
			this.requiredUnit = BattleConfig.UnitType.StandardBearer;
			this.name = TextManager.GetText("event_choice_reconcile");
		}
		public override void execute()
		{
			this.setEventVisited();
			Army.GetInstance().unitGainXP(this.requiredUnit, WorldConfig.gainXPUnit50);
			// setLoot replaces whatever actLoot held with two gold items. The custom text must be
			// assigned before actLoot.execute() runs.
			this.getHouse().actLoot.setLoot(new EventLootGold().setNbItems(2));
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt12_res1b");
			this.getHouse().actLoot.execute();
		}
	}
	[Serializable]
	public class EventActionSide : EventAction
	{
		
		public EventActionSide() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_take_side");
		}
		public override void execute()
		{
			this.setEventVisited();
			// This is the same gold loot as the unit variant without setNbItems, so the item count
			// is EventLootGold's default.
			this.getHouse().actLoot.setLoot(new EventLootGold());
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt12_res2a");
			this.getHouse().actLoot.execute();
		}
	}
	[Serializable]
	public class EventActionSideUnit : EventAction
	{
		
		public EventActionSideUnit() : base()
		{
		}
		public override void init()
		{
			this.requiredUnit = BattleConfig.UnitType.SpearMan;
			this.name = TextManager.GetText("event_choice_take_side");
		}
		public override void execute()
		{
			this.setEventVisited();
			// The spearman first gains XP and then takes damage, both through the Army singleton,
			// before the result screen is shown.
			Army.GetInstance().unitGainXP(this.requiredUnit, WorldConfig.gainXPUnit100);
			Army.GetInstance().unitTakesDamages(this.requiredUnit, WorldConfig.loseHPUnitLess);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt12_res2b");
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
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
			// XP goes to the Hero type rather than to a requiredUnit. The description reuses the
			// reconcile result key res1a.
			Army.GetInstance().unitGainXP(BattleConfig.UnitType.Hero, WorldConfig.gainXPUnit50);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt12_res1a");
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
	}
}
