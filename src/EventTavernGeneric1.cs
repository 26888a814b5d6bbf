/*
 * Card game sub-event in a tavern. It adds one betting option, built on EventActionGame, before
 * base.init runs.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernGeneric1 : EventTavernGenericGame {
	
	public EventTavernGeneric1() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_game_cards");
		
		addOption(new EventActionGameSpecial());

		return base.init();
	}

	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt5");
	}
	
	[Serializable]
	public class EventActionGameSpecial : EventActionGame {
		public override void init() {
			base.init();
			
			name = TextManager.GetText("event_choice_play");
			
			winText =  TextManager.GetText("event_gentavern_opt5_res1a");
			loseText =  TextManager.GetText("event_gentavern_opt5_res1b");
			
			// With an available StandardBearer, percentWin becomes 100 and that unit is named in
			// the result; without one it stays 0.
			predicType = BattleConfig.UnitType.StandardBearer;
		}
	}
}
