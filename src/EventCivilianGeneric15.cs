/*
 * Builds a healing encounter with six options. The two heal classes differ in outcome:
 * EventActionHeal costs the group HP, while EventActionHealItem appends a search option to the
 * house. Both consume their required item from the bag before acting, if one is set. An alchemist
 * option pays gold plus XP, and a search option costs time and a little group HP.
 */
using System;

[Serializable]
public class EventCivilianGeneric15 : EventCivilianGeneric
{
	
	public EventCivilianGeneric15() : base()
	{
	}
	public override void create()
	{
		this.addOption(new EventCivilianGeneric15.EventActionHeal());
		this.addOption(new EventCivilianGeneric15.EventActionHealItem().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_HEAL, 1)));
		this.addOption(new EventCivilianGeneric15.EventActionHealItem().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH, 1)));
		// The speed potion goes through EventActionHeal, so the potion is consumed and the group
		// takes damage, with no search unlocked.
		this.addOption(new EventCivilianGeneric15.EventActionHeal().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_SPEED, 1)));
		this.addOption(new EventCivilianGeneric15.EventActionHealUnit());
		this.addOption(new EventCivilianGeneric15.EventActionSearchSpecial1());
		base.create();
	}
	public override string txtEnter()
	{
		return TextManager.GetText("event_genciv_opt15");
	}
	[Serializable]
	public class EventActionHeal : EventAction
	{
		
		public EventActionHeal() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_heal");
		}
		public override void execute()
		{
			this.setEventVisited();
			// Consumption is skipped when no item was set or the item is EMPTY, which is the case
			// for the plain EventActionHeal added first in create.
			if (this.itemRequired != null && this.itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				// The bag Item is looked up by id, and itemRequired.quantity units of it are
				// consumed, which is 1 for every potion configured in create.
				Item item = Bag.GetInventory().get(this.itemRequired.id);
				Bag.GetInventory().consume(item, this.itemRequired.quantity);
			}
			Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt15_res1a");
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
	}
	[Serializable]
	public class EventActionHealItem : EventAction
	{
		
		public EventActionHealItem() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_heal");
		}
		public override void execute()
		{
			this.setEventVisited();
			if (this.itemRequired != null && this.itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get(this.itemRequired.id);
				Bag.GetInventory().consume(item, this.itemRequired.quantity);
			}
			// A new EventActionSearch with drop booster 4 is added to the house's options, and an
			// effect is queued in the event window to show the unlock.
			this.getHouse().addOption(new EventActionSearch().setDropBooster(4));
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt15_res1b");
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
	}
	[Serializable]
	public class EventActionHealUnit : EventAction
	{
		
		public EventActionHealUnit() : base()
		{
		}
		public override void init()
		{
			this.requiredUnit = BattleConfig.UnitType.Alchimiste;
			this.name = TextManager.GetText("event_choice_heal");
		}
		public override void execute()
		{
			this.setEventVisited();
			// Alchimiste is set as requiredUnit in init, and that same unit type gains
			// gainXPUnit50 before the gold loot runs.
			Army.GetInstance().unitGainXP(this.requiredUnit, WorldConfig.gainXPUnit50);
			this.getHouse().actLoot.setLoot(new EventLootGold());
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt15_res1c");
			this.getHouse().actLoot.execute();
		}
	}
	[Serializable]
	public class EventActionSearchSpecial1 : EventAction
	{
		
		public EventActionSearchSpecial1() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_search");
			// Searching spends WorldConfig.timeSearch minutes and yields only a text result after
			// light group damage (loseHPGroupLessLess).
			this.elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			this.setEventVisited();
			Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLessLess);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt15_res2");
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
	}
	[Serializable]
	public class EventActionSearchSpecial2 : EventActionSearch
	{
		
		public EventActionSearchSpecial2() : base()
		{
		}
		public override void execute()
		{
			// A chest is forced and traps are disabled on this search before base.execute() runs.
			this.getHouse().actLoot.loot.setChest(true);
			this.setAllowTrap(false);
			base.execute();
		}
	}
}
