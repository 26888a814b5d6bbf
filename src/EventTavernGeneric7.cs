/*
 * Chess sub-event in a tavern. A single play option reuses the EventActionGame bet, added before
 * base.init.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernGeneric7 : EventTavernGenericGame {
	
	public EventTavernGeneric7() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_game_chess");
		
		addOption(new EventActionGameSpecial());
		
		return base.init();
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt11");
	}
	
	[Serializable]
	public class EventActionGameSpecial : EventActionGame {
		public override void init() {
			base.init();
			
			name = TextManager.GetText("event_choice_play");
			
			winText =  TextManager.GetText("event_gentavern_opt11_res1a");
			loseText =  TextManager.GetText("event_gentavern_opt11_res1b");
			
			// An available Mage sets percentWin to 100 and is the unit named; without one,
			// percentWin stays 0.
			predicType = BattleConfig.UnitType.Mage;
		}
	}
}
