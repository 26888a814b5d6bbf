using UnityEngine;

/// <summary>
/// init marks entry skipped and done, so dispatch runs the enter action at once.
/// </summary>
[System.Serializable]
public class EventEpic: EventHouse
{
	public EventEpic(): base()
	{

	}

	public override EventHouse init()
	{
		actEnter.skip = true;
		actEnter.hasEntered = true;
		
		return base.init();
	}
}
