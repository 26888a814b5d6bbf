/*
 * Base for sub-events inside a marketplace. init skips the entry step, runs create() and forces
 * the town tileset. Cancelling or leaving clears the loot and effect panels, makes the parent
 * market the current building and re-enters it.
 */
using UnityEngine;
using System;

[Serializable]
public class EventSubMarketplace : EventMarket {
	public EventHouse market;
	
	public EventSubMarketplace() {}
	
	public override EventHouse init() {
		actEnter.skip = true;
		actEnter.hasEntered = true;
		create();
		battleTileset = TilesetLibrary.TILESET.TOWN;

		return base.init();
	}
	
	public override void cancel(System.Action callback) {
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.clean();
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.clean();
		
		WorldMapState.GetInstance().currentBuilding = market;
		market.actEnter.execute();
	}

	public override void disLeave(string text) {
		cancel();
	}

	public EventHouse setMarket(EventHouse value) {
		market = value;
		return this;
	}
}
