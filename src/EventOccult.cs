/*
 * init marks entry skipped and done, so dispatch runs the enter action at once.
 */
using UnityEngine;

[System.Serializable]
public class EventOccult: EventHouse
{
	public EventOccult(): base()
	{

	}

	public override EventHouse init()
	{
		actEnter.skip = true;
		actEnter.hasEntered = true;
		
		return base.init();
	}
}
