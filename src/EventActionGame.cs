/*
 * A paid tavern game. init names the option and requires 2 gold; execute deducts the 2 gold and
 * then resolves a win or a loss. Subclasses set predicType, winText and loseText. The named unit,
 * and the result, depend on whether the army has an available unit of predicType.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class EventActionGame : EventAction {
	public BattleConfig.UnitType predicType;
	public string winText;
	public string loseText;
	
	public override void init() {
		name = TextManager.GetText("event_choice_play");
		setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD,2));
	}
	
	public override void execute() {
		setEventVisited();
		
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.clean();
		
		// Play and bet
		Bag.GetInventory().loseGold(2);
		
		// percentWin is a percent compared with a roll over 0 to 100. It stays 0 unless a unit of
		// predicType is available; in that case it becomes 100, and that unit replaces the random
		// pick in the result text.
		int percentWin = 0;
		List<Unit> units = Army.GetInstance().getUnitsAvailableWithoutHero();
		Unit randomUnit = units[RandomConfig.Range(0,units.Count)];
		Unit predic = Army.GetInstance().getUnitAvailable (predicType);
		if (predic != null) {
			randomUnit = predic;
			percentWin = 100;
		}
		
		//Win or lose
		if (RandomConfig.Range(0,100) < percentWin) {
			//Win
			UIEventConfig info = new UIEventConfig((HexaEvent)getHouse());
			
			// On a win, 4 gold loot is built, shown and taken at once, so the gold is in the bag
			// before the win text is displayed.
			getHouse().actLoot.setLoot(new EventLootGold().setQt(4));
			getHouse().actLoot.loot.makeItems();
			getHouse().actLoot.show();
			getHouse().actLoot.loot.takeAll(false);
			info.addChoices();
			info.txtDescription = StringUtils.Format(winText,randomUnit.getName());
			
			UnitySingletonPersistent<UIGame>.Instance.display(info);
			
			// The win is recorded in the profile under the runtime type name of getEvent(), for
			// example EventTavernGeneric3.
			ProfileSettings.GetInstance().addTavernGame(getEvent().GetType().ToString());
		}
		else {
			//Lose
			UIEventConfig info = new UIEventConfig((HexaEvent)getHouse());
			info.addChoices();
			info.txtDescription = StringUtils.Format(loseText,randomUnit.getName());
			
			UnitySingletonPersistent<UIGame>.Instance.display(info);
		}
	}
}
