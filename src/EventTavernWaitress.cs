/*
 * Waitress sub-event in a tavern. dispatch bypasses the option list and runs its only trade
 * directly, with EventMerchantWaitress stock. Before trading, the transactions window is linked to
 * the parent tavern.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernWaitress : EventSubTavern {

	public EventTavernWaitress() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_waitress");
		
		addOption(new EventActionTradeSpecial().setNeedVisited(false));
		
		return base.init();
	}
	
	public override void dispatch() {
		options[0].execute();
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt2");
	}

	[Serializable]
	public class EventActionTradeSpecial : EventActionTrade {
		public override void create() {
			base.create();
			merchant = new EventMerchantWaitress().generate();
		}
		
		public override void execute() {
			// The link is set ahead of base.execute, so the transaction started there already
			// refers to the tavern.
			UnitySingletonPersistent<UIGame>.Instance.transactions.evtLinked = ((EventSubTavern)getEvent()).tavern;
			
			base.execute();
		}
	}
}
