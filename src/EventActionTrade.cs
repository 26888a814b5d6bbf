/*
 * Shopping links this action's merchant to the game's transaction UI and then opens the merchant
 * window, so the window deals with that merchant.
 */
using UnityEngine;
using System;

[Serializable]
public class EventActionTrade : EventAction
{
	// Merchant
	public Merchant merchant;
	
	// Initial data
	public override void init ()
	{
		name = TextManager.GetText ("event_choice_shopping");
	}
	
	// Execute the action
	public override void execute ()
	{
		UIGame.Instance.transactions.linkMerchant (merchant);
		Singleton<UIWindowManager>.Instance.onClickBtn (UIWindowManager.WORLDUI_WINDOWS.MERCHANT);
	}

	public virtual void configure ()
	{
		
	}
}
