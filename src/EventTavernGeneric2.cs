/*
 * Wrestling sub-event in a tavern. A single participate option reuses the EventActionGame bet,
 * added before base.init.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernGeneric2 : EventTavernGenericGame {
	
	public EventTavernGeneric2() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_game_wrestling");
		
		addOption(new EventActionGameSpecial());
		
		return base.init();
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt6");
	}	

	[Serializable]
	public class EventActionGameSpecial : EventActionGame {
		public override void init() {
			base.init();
			
			name = TextManager.GetText("event_choice_participate");
			
			winText =  TextManager.GetText("event_gentavern_opt6_res1a");
			loseText =  TextManager.GetText("event_gentavern_opt6_res1b");
			
			// An available SpearMan sets percentWin to 100 and is named in the result; without
			// one, percentWin stays 0.
			predicType = BattleConfig.UnitType.SpearMan;
		}
	}
}
