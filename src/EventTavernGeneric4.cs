/*
 * Juggling sub-event in a tavern. A single play option reuses the EventActionGame bet with its own
 * win and lose texts.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernGeneric4 : EventTavernGenericGame {
	
	public EventTavernGeneric4() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_game_juggling");

		addOption(new EventActionGameSpecial());
		
		return base.init();
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt8");
	}
	
	[Serializable]
	public class EventActionGameSpecial : EventActionGame {
		public override void init() {
			base.init();
			
			name = TextManager.GetText("event_choice_play");
			
			winText =  TextManager.GetText("event_gentavern_opt8_res1a");
			loseText =  TextManager.GetText("event_gentavern_opt8_res1b");
			
			// An available Alchimiste sets percentWin to 100 and is named in the text; otherwise
			// percentWin stays 0.
			predicType = BattleConfig.UnitType.Alchimiste;
		}
	}
}
