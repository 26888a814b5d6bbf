/*
 * Builds a merchant encounter whose only added option is a trade. EventActionTradeSpecial lets the
 * base trade create() run first and then assigns a merchant generated from
 * EventMerchant.getRandomInMap(). Two negotiate actions are also defined: one yields a rune and
 * the other an anvil, both through the house's actLoot.
 */
using System;

[Serializable]
public class EventCivilianGeneric19 : EventCivilianGeneric
{
	
	public EventCivilianGeneric19() : base()
	{
	}
	public override void create()
	{
		this.addOption(new EventCivilianGeneric19.EventActionTradeSpecial());
		base.create();
	}
	public override string txtEnter()
	{
		return TextManager.GetText("event_genciv_opt19");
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
			// merchant is assigned after base.create(), so this generated merchant replaces any
			// merchant the base set.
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
			// Negotiating spends WorldConfig.timeNegotiate minutes before the rune loot runs.
			this.elapseMinutes = WorldConfig.timeNegotiate;
		}
		public override void execute()
		{
			this.setEventVisited();
			this.getHouse().actLoot.setLoot(new EventLootRune());
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt19_res1a");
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
			// The EventLootCustom holds just the one ANVIL item added here.
			this.getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.ANVIL));
			this.getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt19_res1b");
			this.getHouse().actLoot.execute();
		}
	}
}
