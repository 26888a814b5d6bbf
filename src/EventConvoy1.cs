/*
 * Defines one convoy variant with two investigate choices. A plain one only marks the visit and
 * shows a result dialog, and a Mage-gated one awards a single rune through the house's shared loot
 * action.
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventConvoy1 : EventConvoy {

	public EventConvoy1 () : base () {

	}
	
	public override void create () {
		addOption (new EventActionInvestigate());
		addOption (new EventActionMage());
		base.create();
	}
	
	public override string txtEnter () {
		return TextManager.GetText ("event_convoy_opt1");
	}

	[Serializable]
	public class EventActionInvestigate : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_investigate");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		public override void execute () {
			// set visited
			setEventVisited ();
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			ui.addChoices ();
			ui.txtDescription = TextManager.GetText ("event_convoy_opt1_res1a");
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
	}

	[Serializable]
	public class EventActionMage : EventAction {

		/// <summary>
		/// Setting requiredUnit is the only difference from EventActionInvestigate's setup, since
		/// both use the same name text and search time.
		/// </summary>
		public override void init () {
			requiredUnit = BattleConfig.UnitType.Mage;
			name = TextManager.GetText ("event_choice_investigate");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// Loot is configured on the house's actLoot as one rune plus custom text, then executed in
		/// place of showing a dialog here.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give some items
			getHouse().actLoot.setLoot(new EventLootRune().setQt(1));
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_convoy_opt1_res1b");
			getHouse().actLoot.execute();
		}
	}
}
