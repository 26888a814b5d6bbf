/*
 * Provides the shared base for events inside a blacksmith. Each one holds a reference to its
 * parent house, is created already entered, and on cancel or leave clears the event panels and
 * re-enters the parent, returning the player to the blacksmith menu.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;
using Assets.Scripts.UI.Panels;


[System.Serializable]
public class EventSubBlacksmith : EventBlacksmith
{
	public EventHouse blacksmith;
	
	override
	public EventHouse init()
	{
		// Skips the enter step and calls create() before base.init.
		actEnter.skip = true;
		actEnter.hasEntered = true;
		create();
		return base.init();
	}
	
	override
	public void cancel(System.Action callback = null)
	{
		// Clears the loot and effect panels before the parent is re-entered.
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.clean();
        UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.clean();
        WorldMapState.GetInstance().currentBuilding = blacksmith;

		// Requires blacksmith to have been set through setBlacksmith. The parent's enter action
		// runs after it becomes the current building again.
		blacksmith.actEnter.execute();
	}
	
	override
	public void disLeave(string text = null)
	{
		// Leaving is routed through cancel, so it also returns to the parent blacksmith.
		cancel();
	}
	
	/// <summary>
	/// Returns this so the call can be chained with init(), as EventBlacksmithGeneric does.
	/// </summary>
	public EventHouse setBlacksmith(EventHouse blacksmith_) {
		blacksmith = blacksmith_;
		return this;
	}
}
