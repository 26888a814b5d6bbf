/*
 * Defines a marketplace merchant variant. init sets the title and returns base.init()'s result,
 * and the only option is a trade with a randomly generated merchant.
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventMarketplace8 : EventSubMarketplace {

	public EventMarketplace8 () : base () {

	}
	
	public override EventHouse init () {
		title = TextManager.GetText ("event_choice_merchant");
		return base.init();
	}
	
	public override void create () {
		addOption (new EventActionTradeSpecial());
		base.create();
	}
	
	public override string txtEnter () {
		return TextManager.GetText ("event_marketplace_opt8");
	}
	
	[Serializable]
	public class EventActionTradeSpecial : EventActionTrade {
		
		public override void create () {
			base.create();
			// Assigned after base.create(), so this random merchant is the one left in place.
			merchant = EventMerchant.getRandom ().generate ();
		}
	}	
}
