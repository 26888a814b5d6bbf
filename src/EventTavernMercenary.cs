/*
 * Mercenary sub-event in a tavern. create builds the hire offer: at most nbMercenaryInTavern unit
 * types, taken from the hireable list, which is shuffled on Hard only, each at mercenaryCost.
 * dispatch passes the offer and this event to the hire window and opens it. After a hire, the
 * tavern's mercenary flag and map marker are cleared.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class EventTavernMercenary : EventSubTavern {
	/// <summary>
	/// These two lists run in parallel: costs[i] is the price of unitTypes[i]. create gives every
	/// entry the same cost.
	/// </summary>
	public List<BattleConfig.UnitType> unitTypes = new List<BattleConfig.UnitType>();
	public List<int> costs = new List<int>();
	
	public EventTavernMercenary() {}

	public override EventHouse init() {
		title = TextManager.GetText("event_choice_mercenary");
		
		isGameplayInside = true;
		
		return base.init();
	}
	
	public override void create() {
		base.create();
		
		// The lists are cleared first, so a repeated create replaces the offer instead of
		// appending to it.
		unitTypes.Clear();
		costs.Clear();
		
		int nb = WorldConfig.nbMercenaryInTavern;
		int cost = WorldConfig.mercenaryCost;
		int count = 0;
		List<BattleConfig.UnitType> available = Army.GetInstance().getHireableUnits();
		if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Hard) {
			available.Shuffle();
		}
		// The loop stops once count reaches nb; for example, nb 3 with 5 hireable types keeps the
		// first 3 in list order.
		foreach(BattleConfig.UnitType current in available) {
			BattleConfig.UnitType temp = current;
			unitTypes.Add(temp);
			// Each offered type is also added to the current floor's unitAvailables.
			WorldFloorStore.GetInstance().getFloorCurrent().unitAvailables.Add(temp);
			costs.Add(cost);
			count++;
			if (count == nb) break;
		}
	}
	
	public override void dispatch() {
		UnitySingletonPersistent<UIGame>.Instance.hireWindow.hEvent = this;
		UnitySingletonPersistent<UIGame>.Instance.hireWindow.costs = costs;
		UnitySingletonPersistent<UIGame>.Instance.hireWindow.unitTypes = unitTypes;
		UnitySingletonPersistent<UIGame>.Instance.hireWindow.isBeginning = false;
		UnitySingletonPersistent<UIGame>.Instance.hireWindow.evtLinked = tavern;
		Singleton<UIWindowManager>.Instance.onClickBtn(UIWindowManager.WORLDUI_WINDOWS.HIRE);
	}
	
	public override void hire() {
		Debug.LogWarning("HIRE");
		((EventTavernGeneric)tavern).hasMercenary = false;
		WorldMapUI.GetInstance().getInformationByEvent((EventTavernGeneric)tavern).hideMercenary();
	}

	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt3");
	}
}
