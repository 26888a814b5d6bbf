/*
 * Defines a marketplace spectacle variant with two options. One is resolved from three defy
 * outcomes: a bear fight, a gold payout or group damage. The other is a second defy option that
 * pays gold but requires a strength potion. The fight outcome registers a unit group on the house
 * and pays its reward from win().
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventMarketplace4 : EventSubMarketplace {

	public EventMarketplace4 () : base () {

	}
	
	public override EventHouse init () {
		title = TextManager.GetText ("event_choice_spectacle");
		return base.init();
	}
	
	public override void create () {
		addOption (new EventActionMultiChoice().setChoice(new EventActionDefy1()).setChoice(new EventActionDefy2()).setChoice(new EventActionDefy3()).choose());
		// A second EventActionDefy2 instance that carries one POTION_STRENGTH as its required
		// item, which its execute consumes.
		addOption (new EventActionDefy2().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH, 1)));
		base.create();
	}
	
	public override string txtEnter () {
		return TextManager.GetText ("event_marketplace_opt4");
	}

	[Serializable]
	public class EventActionDefy1 : EventAction {

		public override void init () {
			// No elapseMinutes is set here, unlike the other two defy outcomes.
			name = TextManager.GetText ("event_choice_defy");
		}
	
		public override void execute () {
			// set visited
			setEventVisited ();
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			// The bear group is registered with this action passed along. addChoices(false) is
			// used here, where the non-fight outcomes call addChoices().
			getHouse().addUnitGroup(new UnitGroupBearDefy(), this);
			ui.addChoices (false);
			ui.txtDescription = TextManager.GetText ("event_marketplace_opt4_res1a");
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
		
		/// <summary>
		/// Loot text comes from the house's battleUnitGroup, and EventLootBattle is scaled by the
		/// house's difficulty.
		/// </summary>
		public override void win () {
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess ();
			getHouse().actLoot.setLoot(new EventLootBattle ().setDifficulty (getHouse().difficulty));
			getHouse().actLoot.execute();
		}
	}

	[Serializable]
	public class EventActionDefy2 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_defy");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// Consumption runs only when an item is set and it is not EMPTY, so the copy built inside
		/// the multi-choice without setItemRequired consumes nothing if its itemRequired is null or
		/// EMPTY. Example: the standalone option removes 1 potion, then pays two gold items.
		/// </summary>
		public override void execute () {
			// consume potion
			if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY) {
				Item itm = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(itm, itemRequired.quantity);
			}
			// set visited
			setEventVisited ();
			// give some gold
			getHouse().actLoot.setLoot(new EventLootGold().setNbItems(2));
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_marketplace_opt4_res1b");
			getHouse().actLoot.execute();
		}
	}

	[Serializable]
	public class EventActionDefy3 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_defy");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// loseHPGroupLess damages the whole group, then a dialog with choices is shown, and no
		/// loot is given.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// char take damages
			Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
			UIEventConfig ui = new UIEventConfig (getHouse());
			ui.addChoices ();
			ui.txtDescription = TextManager.GetText ("event_marketplace_opt4_res1c");
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
	}
}
