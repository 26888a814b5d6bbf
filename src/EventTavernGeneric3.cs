/*
 * Arrow game sub-event in a tavern. It adds one play option, built on the EventActionGame bet,
 * before base.init.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernGeneric3 : EventTavernGenericGame {
	
	public EventTavernGeneric3() {}
	
	public override EventHouse init() {
		title = TextManager.GetText("event_choice_game_arrows");

		addOption(new EventActionGameSpecial());
		
		return base.init();
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt7");
	}
	
	[Serializable]
	public class EventActionGameSpecial : EventActionGame {
		public override void init() {
			base.init();
			
			name = TextManager.GetText("event_choice_play");
			
			winText =  TextManager.GetText("event_gentavern_opt7_res1a");
			loseText =  TextManager.GetText("event_gentavern_opt7_res1b");
			
			// An available Assassin sets percentWin to 100 and is the unit named; without one,
			// percentWin stays 0.
			predicType = BattleConfig.UnitType.Assassin;
		}
	}
}
