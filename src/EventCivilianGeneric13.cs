/*
 * Builds a food-selling encounter whose option list is rebuilt in beforeEnter rather than in
 * create. Exchange options sell an apple, bread or meat for gold. Bread and meat each also
 * register a unique-item variant through EventActionMultiChoice. A leave option starts a bandit
 * fight. The EventActionExchange subclasses only supply a name and reward text; the exchange
 * itself is left to their base class.
 */
using System;

[Serializable]
public class EventCivilianGeneric13 : EventCivilianGeneric
{
	
	public EventCivilianGeneric13() : base()
	{
	}
	public override void beforeEnter()
	{
		// The base entry logic runs first, then options is cleared, so entering again does not
		// stack duplicate options.
		base.beforeEnter();
		this.options.Clear();
		// The same two loot objects are handed to every food option that uses them, so all gold
		// sellers share one reward instance.
		EventLoot reward = new EventLootGold();
		EventLoot reward2 = new EventLootUniqueItem().setQt(1);
		this.addOption(new EventActionMultiChoice().setChoice(new EventCivilianGeneric13.EventActionSellFood1().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_APPLE, 1)).setReward(reward).setCheckItem(false)).choose());
		// Apple registers a single choice. Bread and meat each register a gold variant (SellFood1)
		// and a unique-item variant (SellFood2) before choose() is called.
		this.addOption(new EventActionMultiChoice().setChoice(new EventCivilianGeneric13.EventActionSellFood1().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_BREAD, 1)).setReward(reward).setCheckItem(false)).setChoice(new EventCivilianGeneric13.EventActionSellFood2().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_BREAD, 1)).setReward(reward2).setCheckItem(false)).choose());
		this.addOption(new EventActionMultiChoice().setChoice(new EventCivilianGeneric13.EventActionSellFood1().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_MEAT, 1)).setReward(reward).setCheckItem(false)).setChoice(new EventCivilianGeneric13.EventActionSellFood2().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_MEAT, 1)).setReward(reward2).setCheckItem(false)).choose());
		this.addOption(new EventActionMultiChoice().setChoice(new EventCivilianGeneric13.EventActionLeave1()).choose());
		// displayLeave is turned off on the entry action, and EventActionLeave1 is added as the
		// leave option.
		this.actEnter.displayLeave = false;
	}
	public override string txtEnter()
	{
		return TextManager.GetText("event_genciv_opt13");
	}
	[Serializable]
	public class EventActionSellFood1 : EventActionExchange
	{
		
		public EventActionSellFood1() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_sell_food");
		}
		public override string txtReward()
		{
			return TextManager.GetText("event_genciv_opt13_res1a");
		}
	}
	[Serializable]
	public class EventActionSellFood2 : EventActionExchange
	{
		
		public EventActionSellFood2() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_sell_food");
		}
		public override string txtReward()
		{
			return TextManager.GetText("event_genciv_opt13_res1b");
		}
	}
	[Serializable]
	public class EventActionLeave1 : EventAction
	{
		
		public EventActionLeave1() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_leave");
		}
		public override void execute()
		{
			this.setEventVisited();
			// The bandit group is added together with this action, whose win() supplies the loot
			// afterwards. addChoices(false) is used for this pre-fight screen.
			this.getHouse().addUnitGroup(new UnitGroupBandits(), this);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt13_res2a");
			uIEventConfig.addChoices(false);
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
		public override void win()
		{
			this.setEventVisited();
			this.getHouse().actLoot.txtLootCustom = this.getHouse().battleUnitGroup.txtBattleSuccess();
			// Battle loot is scaled by the house's difficulty, and the loot text is the defeated
			// group's battle-success message.
			this.getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(this.getHouse().difficulty));
			this.getHouse().actLoot.execute();
		}
	}
	[Serializable]
	public class EventActionLeave2 : EventAction
	{
		
		public EventActionLeave2() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_leave");
		}
		public override void execute()
		{
			this.setEventVisited();
			// This leave ends the event through the house's cancel(), with no fight or loot.
			this.getHouse().cancel();
		}
	}
}
