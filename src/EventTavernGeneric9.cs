/*
 * Insult contest sub-event in a tavern. A single participate option reuses the EventActionGame
 * bet, added before base.init.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernGeneric9 : EventTavernGenericGame {
	
	public EventTavernGeneric9() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_game_insults");
		
		addOption(new EventActionGameSpecial());
		
		return base.init();
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt13");
	}
	
	[Serializable]
	public class EventActionGameSpecial : EventActionGame {
		public override void init() {
			base.init();
			
			name = TextManager.GetText("event_choice_participate");
			
			winText =  TextManager.GetText("event_gentavern_opt13_res1a");
			loseText =  TextManager.GetText("event_gentavern_opt13_res1b");
			
			// An available Archer sets percentWin to 100 and is named in the text; without one,
			// percentWin stays 0.
			predicType = BattleConfig.UnitType.Archer;
		}
	}
}
