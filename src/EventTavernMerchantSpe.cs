/*
 * Special merchant sub-event. dispatch skips the option list and runs the single trade at once,
 * with an EventMerchantMarchantSpe stock. The trade first points the transactions window at the
 * parent tavern.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernMerchantSpe : EventSubTavern {
	
	public EventTavernMerchantSpe() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_merchant_necropolis");
		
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
			merchant = new EventMerchantMarchantSpe().generate();
		}
		
		public override void execute() {
			// This is set before base.execute, so the trade that base.execute starts is already
			// linked to the tavern.
			UnitySingletonPersistent<UIGame>.Instance.transactions.evtLinked = ((EventSubTavern)getEvent()).tavern;
			
			base.execute();
		}
	}
}
