/*
 * Base for tavern games. The choice is hidden when the army has no units besides the hero, the
 * list EventActionGame picks from.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernGenericGame : EventSubTavern {
	
	public EventTavernGenericGame() {}
		
	public override bool canShowChoice() {
		if (Army.GetInstance().getUnitsAvailableWithoutHero().Count == 0) {
			return false;
		}
		
		return true;
	}

}
