/*
 * Defines a marketplace fire variant with one option, resolved from two stop-fire outcomes. One
 * grants group XP and shows a dialog, and the other pays gold through the house's loot action.
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventMarketplace3 : EventSubMarketplace {

	public EventMarketplace3 () : base () {

	}
	
	public override EventHouse init () {
		title = TextManager.GetText ("event_choice_fire");
		return base.init();
	}
	
	public override void create () {
		// The multi-choice is built from both candidates, and the value returned by choose() is
		// what addOption receives.
		addOption (new EventActionMultiChoice().setChoice(new EventActionStopFire1()).setChoice(new EventActionStopFire2()).choose());
		base.create();
	}

	public override string txtEnter () {
		return TextManager.GetText ("event_marketplace_opt3");
	}
	
	[Serializable]
	public class EventActionStopFire1 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_stop_fire");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// Marks the visit, awards 50 group XP, then shows the res1a dialog with choices; no loot
		/// is given.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give some xp
			Army.GetInstance().groupGainsXP (WorldConfig.gainXPGroup50);
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			ui.addChoices ();
			ui.txtDescription = TextManager.GetText ("event_marketplace_opt3_res1a");
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
	}

	[Serializable]
	public class EventActionStopFire2 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_stop_fire");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// EventLootGold is used without setNbItems, so its default count applies, unlike the
		/// explicit counts of one or two used in other variants.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give items
			getHouse().actLoot.setLoot(new EventLootGold());
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_marketplace_opt3_res1b");
			getHouse().actLoot.execute ();
		}
	}
}
