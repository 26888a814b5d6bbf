/*
 * Defines the blacksmith's trade entry. init adds a special trade action whose merchant stock
 * comes from EventMerchantBlacksmith, and dispatch runs that action at once instead of showing a
 * choice menu.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;
using Assets.Scripts.UI.Panels;
using System;

[System.Serializable]
public class EventBlacksmith2 : EventSubBlacksmith
{
	[System.Serializable]
	public class EventActionTradeSpecial : EventActionTrade
	{
		/// <summary>
		/// The merchant is generated after base.create, so this stock replaces any merchant the
		/// base trade action set.
		/// </summary>
		public override void create()
		{
			base.create();
			merchant = new EventMerchantBlacksmith().generate();
		}

		public override void execute()
		{
			// The cast assumes the owning event is an EventSubBlacksmith. It links the transaction
			// window to the parent blacksmith before the base trade opens.
			UnitySingletonPersistent<UIGame>.Instance.transactions.evtLinked = ((EventSubBlacksmith)(getEvent())).blacksmith;
			base.execute();
		}
	}

	override
	public EventHouse init()
	{
		title = TextManager.GetText("event_choice_merchant");
		// Added before base.init, which calls create(). setNeedVisited(false) is applied to this
		// trade option.
		addOption(new EventActionTradeSpecial().setNeedVisited(false));
		return base.init();
	}

	/// <summary>
	/// Runs options[0] directly, which is expected to be the trade action that init added.
	/// </summary>
	public override void dispatch()
	{
		options[0].execute();
	}

	override
	public string txtEnter()
	{
		return TextManager.GetText("event_gentavern_opt2");
	}

}
