/*
 * Builds a merchant encounter with a trade option and a negotiate option. The trade uses a
 * merchant generated from EventMerchant.getRandomInMap(). The negotiate MultiChoice holds a potion
 * outcome and a unique-pendulum outcome, both requiring UNIQUE_BOOKOFSELLER.
 */
using System;

[Serializable]
public class EventCivilianGeneric20 : EventCivilianGeneric
{
	
	public EventCivilianGeneric20() : base()
	{
	}
	public override void create()
	{
		this.addOption(new EventCivilianGeneric20.EventActionTradeSpecial());
		// Both negotiate outcomes require one UNIQUE_BOOKOFSELLER and, unlike the bluff options,
		// leave setCheckItem untouched.
		this.addOption(new EventActionMultiChoice().setChoice(new EventCivilianGeneric20.EventActionNegotiate1().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER, 1))).setChoice(new EventCivilianGeneric20.EventActionNegotiate2().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER, 1))).choose());
		base.create();
	}
	public override string txtEnter()
	{
		return TextManager.GetText("event_genciv_opt20");
	}
	[Serializable]
	public class EventActionTradeSpecial : EventActionTrade
	{
		
		public EventActionTradeSpecial() : base()
		{
		}
		public override void create()
		{
			base.create();
			// merchant is set after base.create(), so each creation replaces the base's merchant
			// with a newly generated one.
			this.merchant = EventMerchant.getRandomInMap().generate();
		}
	}
	[Serializable]
	public class EventActionNegotiate1 : EventAction
	{
		
		public EventActionNegotiate1() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_negotiate");
			this.elapseMinutes = WorldConfig.timeNegotiate;
		}
		public override void execute()
		{
			this.setEventVisited();
			// The potion outcome uses EventLootPotion's defaults, while the pendulum outcome fixes
			// a single named item.
			this.getHouse().actLoot.setLoot(new EventLootPotion());
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt20_res1a");
			this.getHouse().actLoot.execute();
		}
	}
	[Serializable]
	public class EventActionNegotiate2 : EventAction
	{
		
		public EventActionNegotiate2() : base()
		{
		}
		public override void init()
		{
			this.name = TextManager.GetText("event_choice_negotiate");
			this.elapseMinutes = WorldConfig.timeNegotiate;
		}
		public override void execute()
		{
			this.setEventVisited();
			this.getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.UNIQUE_PENDULUM));
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt20_res1b");
			this.getHouse().actLoot.execute();
		}
	}
}
