using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class EventActionMultiChoice : EventAction
{
	// Index of the chosen event
	public int idEvent = 0;
	
	// List of event possibles
	public List<EventAction> listEvts = new List<EventAction>();
	
	// Ajoute d'un choix aléatoire
	public virtual EventActionMultiChoice setChoice (EventAction value)
	{
		listEvts.Add (value);
		return this;
	}
	
	/// <summary>
	/// Picks a uniformly random entry and records its index in idEvent. An empty list throws.
	/// </summary>
	public EventAction choose ()
	{
		idEvent = RandomConfig.Range(0, listEvts.Count);
		return listEvts[idEvent];
	}
}
