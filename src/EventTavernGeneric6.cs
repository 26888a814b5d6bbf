/*
 * Drinking contest sub-event in a tavern. A single participate option reuses the EventActionGame
 * bet with its own texts.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernGeneric6 : EventTavernGenericGame {
	
	public EventTavernGeneric6() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_game_alcohol");
		
		addOption(new EventActionGameSpecial());
		
		return base.init();
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt10");
	}
	
	[Serializable]
	public class EventActionGameSpecial : EventActionGame {
		public override void init() {
			base.init();
			
			name = TextManager.GetText("event_choice_participate");
			
			winText =  TextManager.GetText("event_gentavern_opt10_res1a");
			loseText =  TextManager.GetText("event_gentavern_opt10_res1b");
			
			// An available Paladin sets percentWin to 100 and is named in the win text; with none,
			// percentWin stays 0.
			predicType = BattleConfig.UnitType.Paladin;
		}
	}
}
