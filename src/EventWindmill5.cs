/*
 * Defines a windmill bandit variant. The house itself can be fought through actFight, or a bluff
 * option resolves to either two gold items or a bandit fight. Both fight paths pay through the
 * house's loot action: the house fight via endFightWin and the bluff fight via win().
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventWindmill5 : EventWindmill {

	public EventWindmill5 () : base () {

	}

	/// <summary>
	/// difficulty and battleUnitGroup are set before actFight is added. The EASY difficulty is also
	/// what EventActionBluff2.win() feeds into EventLootBattle.
	/// </summary>
	public override void create () {
		difficulty = DIFFICULTY.EASY;
		battleUnitGroup = new UnitGroupBandits ();
		addOption (actFight);
		addOption (new EventActionMultiChoice().setChoice(new EventActionBluff1()).setChoice(new EventActionBluff2()).choose());
		base.create();
	}

	/// <summary>
	/// base.endFightWin() runs first, then two gold items are paid with the res1 text.
	/// </summary>
	public override void endFightWin () {
		base.endFightWin();
		actLoot.setLoot(new EventLootGold().setNbItems(2));
		actLoot.txtLootCustom = TextManager.GetText ("event_windmill_opt5_res1");
		actLoot.execute();
	}
	
	public override string txtEnter () {
		return TextManager.GetText ("event_windmill_opt5");
	}

	[Serializable]
	public class EventActionBluff1 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_bluff");
		}
	
		/// <summary>
		/// The peaceful bluff outcome pays the same two gold items as winning the fight, but with
		/// the res2a text.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give some gold
			getHouse().actLoot.setLoot(new EventLootGold().setNbItems(2));
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_windmill_opt5_res2a");
			getHouse().actLoot.execute ();
		}
	}
	
	[Serializable]
	public class EventActionBluff2 : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_bluff");
		}
	
		/// <summary>
		/// Registers a bandit group with this action and shows a dialog with addChoices(false), the
		/// same flow as the fight outcomes in EventMarketplace5.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// UI
			UIEventConfig ui = new UIEventConfig (getHouse());
			getHouse().addUnitGroup(new UnitGroupBandits(), this);
			ui.txtDescription = TextManager.GetText ("event_windmill_opt5_res2b");
			ui.addChoices (false);
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
		
		/// <summary>
		/// Example: with difficulty EASY from create(), the loot is EventLootBattle set to EASY,
		/// with the house's battleUnitGroup success text.
		/// </summary>
		public override void win () {
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess ();
			getHouse().actLoot.setLoot(new EventLootBattle ().setDifficulty (getHouse().difficulty));
			getHouse().actLoot.execute();
		}
	}
}
