/*
 * Merchant sub-event in a tavern. Its single trade option needs no prior visit, and its merchant
 * stock is generated at create time from a random merchant on the map.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernMerchant : EventSubTavern {
	
	public EventTavernMerchant() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_merchant");

		addOption(new EventActionTradeSpecial().setNeedVisited(false));
		
		return base.init();
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt4");
	}

	[Serializable]
	public class EventActionTradeSpecial : EventActionTrade {
		public override void create() {
			base.create();
			merchant = EventMerchant.getRandomInMap().generate();
		}
	}
}
