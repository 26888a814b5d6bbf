/*
 * Supplies the blacksmith's entry text; every other behavior comes from EventHouse.
 */
using UnityEngine;

[System.Serializable]
public class EventBlacksmith: EventHouse
{
	public EventBlacksmith(): base()
	{
		
	}

	public override string txtEnter()
	{
		return TextManager.GetText("event_blacksmith_opendoor");
	}
}
