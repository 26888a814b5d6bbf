/*
 * Defines the blacksmith's forge entry: a sub-event that opens the blacksmith window bound to its
 * parent blacksmith house.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;
using Assets.Scripts.UI.Panels;
using System;

[System.Serializable]
public class EventBlacksmith1 : EventSubBlacksmith
{
	override
	public EventHouse init()
	{
		title = TextManager.GetText("event_choice_blacksmith");
		// Set before base.init, which in EventSubBlacksmith calls create() and marks the entry as
		// already entered.
		isGameplayInside = true;
		return base.init();
	}
	
	override
	public void create()
	{
		base.create();
	}
	
	override
	public void dispatch()
	{
		// The window must get evtLinked before it opens, so that it acts on the parent house and
		// not on this sub-event.
		UnitySingletonPersistent<UIGame>.Instance.blacksmithWindow.evtLinked = blacksmith;
		Singleton<UIWindowManager>.Instance.onClickBtn(UIWindowManager.WORLDUI_WINDOWS.BLACKSMITH);
	}
}
