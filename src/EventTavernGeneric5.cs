/*
 * Singing sub-event in a tavern. A single participate option reuses the EventActionGame bet, added
 * before base.init.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernGeneric5 : EventTavernGenericGame {
	
	public EventTavernGeneric5() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_game_sing");
		
		addOption(new EventActionGameSpecial());
		
		return base.init();
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt9");
	}
	
	[Serializable]
	public class EventActionGameSpecial : EventActionGame {
		public override void init() {
			base.init();
			
			name = TextManager.GetText("event_choice_participate");
			
			winText =  TextManager.GetText("event_gentavern_opt9_res1a");
			loseText =  TextManager.GetText("event_gentavern_opt9_res1b");
			
			// An available Scout sets percentWin to 100 and is named in the result; without one,
			// percentWin stays 0.
			predicType = BattleConfig.UnitType.Scout;
		}
	}
}
