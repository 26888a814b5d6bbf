/*
 * Defines a marketplace walk variant with one follow option, resolved from three outcomes: plain
 * loot, a fight against guards or a fight against bandits. The fight outcomes register the group
 * on the house, show a dialog with addChoices(false), and pay battle loot from win().
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventMarketplace5 : EventSubMarketplace {

	public EventMarketplace5 () : base () {

	}
	
	public override EventHouse init () {
		title = TextManager.GetText ("event_choice_walk");
		return base.init();
	}
	
	public override void create () {
		addOption (new EventActionMultiChoice().setChoice(new EventActionFollow1()).setChoice(new EventActionFollow2()).setChoice(new EventActionFollow3()).choose());
		base.create();
	}
	
	public override string txtEnter () {
		return TextManager.GetText ("event_marketplace_opt5");
	}

	[Serializable]
	public class EventActionFollow1 : EventAction {

		public override void init () {
			// No elapseMinutes is set here, unlike the other two follow outcomes.
			name = TextManager.GetText ("event_choice_follow");
		}
	
		public override void execute () {
			// set visited
			setEventVisited ();
			// give loot
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_marketplace_opt5_res1a");
			getHouse().actLoot.execute();
		}
	}

	[Serializable]
	public class EventActionFollow2 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_follow");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		public override void execute () {
			// set visited
			setEventVisited ();
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			// The guard group is registered with this action before the dialog is configured and
			// shown.
			getHouse().addUnitGroup(new UnitGroupGuard(), this);
			ui.addChoices (false);
			ui.txtDescription = TextManager.GetText ("event_marketplace_opt5_res1b");
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
		
		public override void win () {
			// The battle loot scales with getHouse().difficulty, and its text is the registered
			// group's success message.
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess ();
			getHouse().actLoot.setLoot(new EventLootBattle ().setDifficulty (getHouse().difficulty));
			getHouse().actLoot.execute();
		}
	}

	[Serializable]
	public class EventActionFollow3 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_follow");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		public override void execute () {
			// set visited
			setEventVisited ();
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			// Same flow as EventActionFollow2, with bandits in place of guards.
			getHouse().addUnitGroup(new UnitGroupBandits(), this);
			ui.addChoices (false);
			ui.txtDescription = TextManager.GetText ("event_marketplace_opt5_res1c");
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
		
		public override void win () {
			// Same reward as the guard fight: EventLootBattle at the house's difficulty, with the
			// group's success text.
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess ();
			getHouse().actLoot.setLoot(new EventLootBattle ().setDifficulty (getHouse().difficulty));
			getHouse().actLoot.execute();
		}
	}
}
