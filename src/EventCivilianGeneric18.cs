/*
 * Builds a food-sharing encounter priced in gold. Three EventActionExchange options cost 1, 2 and
 * 3 gold, and a book-of-bluff option grants the heal without gold. Each exchange subclass applies
 * its HP change first and then calls base.execute for the exchange itself. Only the 3-gold option
 * sets an explicit reward, a rune.
 */
using System;

[Serializable]
public class EventCivilianGeneric18 : EventCivilianGeneric
{
	
	public EventCivilianGeneric18() : base()
	{
	}
	public override void create()
	{
		this.addOption(new EventCivilianGeneric18.EventActionShareFood1().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, 1)));
		this.addOption(new EventCivilianGeneric18.EventActionShareFood2().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, 2)));
		// The reward is attached before setCheckItem(false), and it is the only share option with
		// a setReward call.
		this.addOption(new EventCivilianGeneric18.EventActionShareFood3().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, 3)).setReward(new EventLootRune()).setCheckItem(false));
		this.addOption(new EventCivilianGeneric18.EventActionBluffSpecial().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF, 1)));
		base.create();
	}
	public override string txtEnter()
	{
		return TextManager.GetText("event_genciv_opt18");
	}
	[Serializable]
	public class EventActionShareFood1 : EventActionExchange
	{
		
		public EventActionShareFood1() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_share_food");
		}
		public override void execute()
		{
			// The 1-gold share damages the group by loseHPGroupLess before the exchange runs.
			Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
			base.execute();
		}
		public override string txtReward()
		{
			return TextManager.GetText("event_genciv_opt18_res1b");
		}
	}
	[Serializable]
	public class EventActionShareFood2 : EventActionExchange
	{
		
		public EventActionShareFood2() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_share_food");
		}
		public override void execute()
		{
			// The 2-gold and 3-gold shares both heal by gainHPGroupLess. The 3-gold one differs
			// only by its rune reward and text.
			Army.GetInstance().groupGetHeal(WorldConfig.gainHPGroupLess);
			base.execute();
		}
		public override string txtReward()
		{
			return TextManager.GetText("event_genciv_opt18_res1a");
		}
	}
	[Serializable]
	public class EventActionShareFood3 : EventActionExchange
	{
		
		public EventActionShareFood3() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_share_food");
		}
		public override void execute()
		{
			Army.GetInstance().groupGetHeal(WorldConfig.gainHPGroupLess);
			base.execute();
		}
		public override string txtReward()
		{
			return TextManager.GetText("event_genciv_opt18_res1c");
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
			// This option uses the share-food label and heals like the paid shares, but it costs
			// search time instead of gold.
			this.name = TextManager.GetText("event_choice_share_food");
			this.elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			this.setEventVisited();
			Army.GetInstance().groupGetHeal(WorldConfig.gainHPGroupLess);
			UIEventConfig uIEventConfig = new UIEventConfig(this.getHouse());
			uIEventConfig.txtDescription = TextManager.GetText("event_genciv_opt18_res1d");
			uIEventConfig.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
		}
	}
}
