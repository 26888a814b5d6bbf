/*
 * Defines a windmill pig variant with one option, resolved from two bring-back outcomes. Both add
 * a rest option to the house and show a dialog, and only the first also grants group XP.
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventWindmill4 : EventWindmill {

	public EventWindmill4 () : base () {

	}
	
	public override void create () {
		addOption (new EventActionMultiChoice().setChoice(new EventActionPigs1()).setChoice(new EventActionPigs2()).choose());
		base.create();
	}
	
	public override string txtEnter () {
		return TextManager.GetText ("event_windmill_opt4");
	}

	[Serializable]
	public class EventActionPigs1 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_bringback_pigs");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// The rest option is added to the house before the dialog is created and addChoices()
		/// runs. gainXPGroup100 is the only difference from EventActionPigs2.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give option
			getHouse().addOption(new EventActionRest());
			// give some xp
			Army.GetInstance ().groupGainsXP (WorldConfig.gainXPGroup100);
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			ui.txtDescription = TextManager.GetText ("event_windmill_opt4_res1a");
			ui.addChoices ();
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
	}

	[Serializable]
	public class EventActionPigs2 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_bringback_pigs");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// Same as EventActionPigs1 without the XP, and with the res1b text.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give option
			getHouse().addOption(new EventActionRest());
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			ui.txtDescription = TextManager.GetText ("event_windmill_opt4_res1b");
			ui.addChoices ();
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
	}
}
