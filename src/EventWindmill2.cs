/*
 * Defines a windmill repair variant with three options. The first is resolved from two repair
 * outcomes: group XP plus gold, or a dialog only. The second is a potion-gated repair that always
 * takes the XP-and-gold outcome, and the third is an Archer-gated repair that gives unit XP.
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventWindmill2 : EventWindmill {

	public EventWindmill2 () : base () {

	}
	
	public override void create () {
		addOption (new EventActionMultiChoice().setChoice(new EventActionRepare1()).setChoice(new EventActionRepare2()).choose());
		// A separate EventActionRepare1 carrying one POTION_STRENGTH as its required item, so it
		// yields the XP-and-gold outcome and uses up the potion.
		addOption (new EventActionRepare1().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH, 1)));
		addOption (new EventActionArcher());
		base.create();
	}
	
	public override string txtEnter () {
		return TextManager.GetText ("event_windmill_opt2");
	}

	[Serializable]
	public class EventActionRepare1 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_repair");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// Marks the visit before consuming the potion. The guard skips consumption when
		/// itemRequired is null or EMPTY, as for a copy built without setItemRequired.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// consume potion
			if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY) {
				Item itm = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(itm, itemRequired.quantity);
			}
			// give xp
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
			// give gold
			getHouse().actLoot.setLoot(new EventLootGold());
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_windmill_opt2_res1a");
			getHouse().actLoot.execute();
		}
	}

	[Serializable]
	public class EventActionRepare2 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_repair");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// Gives nothing beyond the visit mark: only a dialog with the outcome text and choices.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			// Here the description is set before addChoices(), the reverse of most dialogs in
			// these events.
			ui.txtDescription = TextManager.GetText ("event_windmill_opt2_res1b");
			ui.addChoices ();
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
	}

	[Serializable]
	public class EventActionArcher : EventAction {

		public override void init () {
			requiredUnit = BattleConfig.UnitType.Archer;
			name = TextManager.GetText ("event_choice_repair");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// requiredUnit is Archer from init, so gainXPUnit100 goes to archers, and then a dialog is
		/// shown.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give xp
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit100);
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			ui.txtDescription = TextManager.GetText ("event_windmill_opt2_res1c");
			ui.addChoices ();
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
	}
}
