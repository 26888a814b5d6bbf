/*
 * Poetry sub-event in a tavern. A single participate option reuses the EventActionGame bet with
 * its own win and lose texts.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernGeneric8 : EventTavernGenericGame {
	
	public EventTavernGeneric8() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_game_poetry");
		
		addOption(new EventActionGameSpecial());
		
		return base.init();
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt12");
	}
	
	[Serializable]
	public class EventActionGameSpecial : EventActionGame {
		public override void init() {
			base.init();
			
			name = TextManager.GetText("event_choice_participate");
			
			winText =  TextManager.GetText("event_gentavern_opt12_res1a");
			loseText =  TextManager.GetText("event_gentavern_opt12_res1b");
			
			// An available CrossBowMan sets percentWin to 100 and is named in the result;
			// otherwise percentWin stays 0.
			predicType = BattleConfig.UnitType.CrossBowMan;
		}
	}
}
