using UnityEngine;

/// <summary>
/// Micro event built by Quest for MICRO_EVENT steps. There are no micro variants, so the inherited
/// choose() and init() return this event unchanged.
/// </summary>
[System.Serializable]
public class EventMicroGeneric : EventHouse
{
	public EventMicroGeneric() : base()
	{
		eventID = EventLibrary.EVT_ID.MICRO_EVENT;
	}
}
