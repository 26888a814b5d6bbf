/*
 * Acts as a sub-screen of a tavern: init skips the entry step and builds its options, while
 * cancelling or leaving clears the event window's loot and effect panels and re-enters the parent
 * tavern set through setTavern.
 */
using UnityEngine;
using System;

[Serializable]
public class EventSubTavern : EventTavern
{
	public EventHouse tavern;
	
	public override EventHouse init()
	{
		actEnter.skip = true;
		actEnter.hasEntered = true;
		create();
		return base.init();
	}

	public override void cancel(Action callback = null)
	{
		UIGame.Instance.eventWindow.evtLoot.clean();
		UIGame.Instance.eventWindow.evtEffect.clean();
		WorldMapState.GetInstance().currentBuilding = tavern;
		tavern.actEnter.execute();
	}
	public override void disLeave(string text)
    {
        cancel();
    }
	
	public EventHouse setTavern(EventHouse tav)
	{
		tavern = tav;
		return this;
	}
}
