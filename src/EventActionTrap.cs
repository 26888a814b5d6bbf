using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class EventActionTrap : EventAction
{
	// Trap activé
	public EventTrap trap;
	
	// Unité piégée
	public Unit unitTrapped;	

	// Action that triggered the trap
	public EventAction emitter;	
	
	// indicates the event has been trapped
	public bool hasBeenTrapped = false;
	
	// Initial data
	public override void init ()
	{ }
	
	// Check if trap is true
	public bool check ()
	{
		// A house traps at most once; a later check lets a search fall through to loot.
		if (hasBeenTrapped) {
			return false;
		}
		
		if (getHouse ().hasTrap) {
			return true;
		}
		
		return false;
	}
	
	// Execute the action
	public override void execute ()
	{
		hasBeenTrapped = true;
		trap = getHouse ().traps.getResult ();

		// The hero is chosen only when no other unit is available.
		List<Unit> units = Army.GetInstance ().getUnitsAvailableWithoutHero ();
		if (units.Count == 0) {
			units = Army.GetInstance ().getUnitsAvailable ();
		}

		units.Shuffle ();
		if (units.Count > 0) {
			unitTrapped = units [0];
		}

		show ();
	}

	// Display the trap
	public virtual void show ()
	{
		// Assumes a unit was found; with an empty army, unitTrapped is null.
		trap.applyMalus (unitTrapped);
		
		UIEventConfig uiEventConfig = new UIEventConfig (getHouse ());
		uiEventConfig.addOptCancelEvt ();
		uiEventConfig.txtDescription = StringUtils.Format (trap.txtIntro (), new object[]{ unitTrapped.getName () });
		UIGame.Instance.display (uiEventConfig);
	}
}
