/*
 * Supplies the tavern's entry text; every other behavior comes from EventHouse.
 */
using UnityEngine;

[System.Serializable]
public class EventTavern: EventHouse
{
	public EventTavern(): base()
	{
		
	}

	public override string txtEnter()
	{
		return TextManager.GetText ("event_tavern_opendoor");
	}
}
