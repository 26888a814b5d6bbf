/*
 * Defines a windmill variant with a rest option and a search option, each wrapped in a
 * multi-choice with one candidate. The nested EventActionRest1 and EventActionSearch1 each mark
 * the visit and show a result dialog.
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventWindmill3 : EventWindmill {

	public EventWindmill3 () : base () {

	}
	
	public override void create () {
		addOption (new EventActionMultiChoice().setChoice(new EventActionRest()).choose());
		addOption (new EventActionMultiChoice().setChoice(new EventActionSearch()).choose());
		base.create();
	}
	
	public override string txtEnter () {
		return TextManager.GetText ("event_windmill_opt3");
	}

	/// <summary>
	/// Rest result: it costs WorldConfig.restTime rather than timeSearch, and only shows a dialog
	/// with text res1a.
	/// </summary>
	[Serializable]
	public class EventActionRest1 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_rest");
			elapseMinutes = WorldConfig.restTime;
		}
	
		public override void execute () {
			// set visited
			setEventVisited ();
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			ui.txtDescription = TextManager.GetText ("event_windmill_opt3_res1a");
			ui.addChoices ();
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
	}

	/// <summary>
	/// Search result: it costs timeSearch, marks the visit and shows a dialog with text res1b, with
	/// no loot or XP.
	/// </summary>
	[Serializable]
	public class EventActionSearch1 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		public override void execute () {
			// set visited
			setEventVisited ();
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			ui.txtDescription = TextManager.GetText ("event_windmill_opt3_res1b");
			ui.addChoices ();
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
	}
}
