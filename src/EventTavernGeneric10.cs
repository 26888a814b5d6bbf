/*
 * Divination sub-event in a tavern. Its single participate option reuses the EventActionGame bet,
 * with its own texts.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernGeneric10 : EventTavernGenericGame {
	
	public EventTavernGeneric10() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_game_divination");
		
		addOption(new EventActionGameSpecial());
		
		return base.init();
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt14");
	}
	
	[Serializable]
	public class EventActionGameSpecial : EventActionGame {
		public override void init() {
			base.init();
			
			name = TextManager.GetText("event_choice_participate");
			
			winText =  TextManager.GetText("event_gentavern_opt14_res1a");
			loseText =  TextManager.GetText("event_gentavern_opt14_res1b");
			
			// A DarkDruid in the army sets percentWin to 100 and is named in the win text; with
			// none, percentWin stays 0.
			predicType = BattleConfig.UnitType.DarkDruid;
		}
	}
}
