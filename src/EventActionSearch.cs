using UnityEngine;
using System;

using System.Runtime.Serialization;

[Serializable]
public class EventActionSearch : EventAction
{
	// Consume the required item
	[OptionalField] public bool useItem = false;

	// Loot overide
	public EventLoot lootOverride = null;

	// Loot chance booster
	[OptionalField] public int dropBooster = 1;

	// Allow a trap to be triggered
	[OptionalField] public bool allowTrap = true;

	// Allow trap
	public EventActionSearch setAllowTrap (bool value)
	{
		allowTrap = value;
		return this;
	}

	// Loot chance booster
	public EventActionSearch setDropBooster (int value)
	{
		dropBooster = value;
		return this;
	}

	// Loot override
	public EventActionSearch setLoot (EventLoot value)
	{
		lootOverride = value;
		return this;
	}

	// Consume the required item
	public EventActionSearch setUseItem (bool value)
	{
		useItem = value;
		return this;
	}
	
	// Initial data
	public override void init ()
	{
		// Shovel and lantern searches get a drop booster of 4; any other item keeps the default.
		elapseMinutes = 30;
		name = TextManager.GetText ("event_choice_search");

		// Si il y a un item on met un texte adapté
		if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY) {
			if (itemRequired.id == ItemLibrary.ITEM.UNIQUE_SHOVEL) {
				name = TextManager.GetText ("event_choice_dig");
				dropBooster = 4;
			} else if (itemRequired.id == ItemLibrary.ITEM.UNIQUE_LANTERN) {
				name = TextManager.GetText ("event_choice_examinate");
				dropBooster = 4;
			} else {
				name = TextManager.GetText ("event_choice_search");
			}
		} else {
			name = TextManager.GetText ("event_choice_search");
		}
	}
	
	// Execute the action
	public override void execute ()
	{
		setEventVisited ();
		
		// Supression de l'item s'il y en a un dans le jeu
		if (useItem && itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY) {
			Item item = Bag.GetInventory ().get(itemRequired.id);
			Bag.GetInventory ().consume(item, itemRequired.quantity);
		}
		
		// Trap or loot
		if (allowTrap && getHouse ().actTrap.check ()) {
			// The trap keeps the triggering action as its emitter.
			getHouse ().actTrap.emitter = this;
			getHouse ().actTrap.execute ();
		} else {
			EventActionLoot eventActionLoot = getHouse ().actLoot;
			if (lootOverride != null) {
				// The shared loot action is altered in place, so the override persists for later
				// loot on this house.
				eventActionLoot.setLoot (lootOverride);
			}
			if (eventActionLoot.loot != null) {
				eventActionLoot.loot.dropBooster = dropBooster;
				// Custom loot keeps its fixed item list; any other loot is cleared and regenerated.
				if (!(eventActionLoot.loot is EventLootCustom)) {
					eventActionLoot.loot.itemIDs.Clear ();
				}
				eventActionLoot.loot.generate ();
			}
			eventActionLoot.execute ();
		}
	}
}
