/*
 * Defines a convoy variant with two help choices. A plain one pays one gold item through the
 * house's loot action, and an Archer-gated one trades unit XP for damage to archers.
 */
using System;
using BaseLib.Util;

[Serializable]
public class EventConvoy2 : EventConvoy {

	public EventConvoy2 () : base () {

	}
	
	public override void create () {
		addOption (new EventActionHelp());
		addOption (new EventActionArcher());
		base.create();
	}
	
	public override string txtEnter () {
		return TextManager.GetText ("event_convoy_opt2");
	}

	[Serializable]
	public class EventActionHelp : EventAction {

		public override void init () {
			name = TextManager.GetText ("event_choice_help");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// Marks the visit first, then pays exactly one gold item with the res1a text through the
		/// house's loot action.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give some gold
			getHouse().actLoot.setLoot(new EventLootGold().setNbItems(1));
			getHouse().actLoot.txtLootCustom = TextManager.GetText ("event_convoy_opt2_res1a");
			getHouse().actLoot.execute();
		}
	}

	[Serializable]
	public class EventActionArcher : EventAction {

		public override void init () {
			requiredUnit = BattleConfig.UnitType.Archer;
			name = TextManager.GetText ("event_choice_help");
			elapseMinutes = WorldConfig.timeSearch;
		}
	
		/// <summary>
		/// requiredUnit is Archer from init, so the XP and the damage both land on archers. The two
		/// gold items are only stored on actLoot, because this method ends by showing a dialog with
		/// choices rather than executing the loot.
		/// </summary>
		public override void execute () {
			// set visited
			setEventVisited ();
			// give xp
			Army.GetInstance ().unitGainXP (requiredUnit, WorldConfig.gainXPUnit50);
			// char take damages
			Army.GetInstance().unitTakesDamages(BattleConfig.UnitType.Archer, WorldConfig.loseHPUnitLess);
			// give gold
			getHouse().actLoot.setLoot(new EventLootGold().setNbItems(2));
			UIEventConfig ui = new UIEventConfig (getHouse());
			ui.addChoices ();
			ui.txtDescription = TextManager.GetText ("event_convoy_opt2_res1b");
			UnitySingletonPersistent<UIGame>.Instance.display (ui);
		}
	}
}
