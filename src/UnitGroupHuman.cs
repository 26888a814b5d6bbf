/*
 * Enemy group that draws its texts from the human set of text keys. It has five intro variants and
 * two victory variants, each picked at random. getActions offers the scroll run-away, then a bluff
 * action and a corrupt action unless they were switched off. noBluff and noCorrupt clear those
 * flags and return this, so they can be chained after construction.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class UnitGroupHuman : UnitGroup {
	
	public bool canCorrupt = true;
	public bool canBluff = true;
	
	public UnitGroupHuman noBluff(){
		canBluff = false;
		return this;
	}
	
	public UnitGroupHuman noCorrupt(){
		canCorrupt = false;
		return this;
	}
	
	public override string txtIntro(){
		// Cases 1 to 5 cover the keys. Any other draw gives an empty string.
		switch(RandomConfig.Range(1,6)){
		case 1:
			return TextManager.GetText("event_enemy_human1");
		case 2:
			return TextManager.GetText("event_enemy_human2");
		case 3:
			return TextManager.GetText("event_enemy_human3");
		case 4:
			return TextManager.GetText("event_enemy_human4");
		case 5:
			return TextManager.GetText("event_enemy_human5");
		}
		return string.Empty;
	}
	
	public override string txtBattleSuccess(){
		// Only 1 and 2 map to victory keys. Other values give an empty string.
		switch(RandomConfig.Range(1,3)){
		case 1:
			return TextManager.GetText("event_ennemy_victoryh1");
		case 2:
			return TextManager.GetText("event_ennemy_victoryh2");
		}
		return string.Empty;
	}
	
	public string txtBluff(){
		return TextManager.GetText("event_enemy_human_bluff");
	}
	
	public string txtBluffFail(){
		return TextManager.GetText("event_enemy_human_bluff_fail");
	}
	
	public string txtCorrupt(){
		return TextManager.GetText("event_enemy_human_corrupt");
	}
	
	public override List<EventAction> getActions(){
		List<EventAction> actions = new List<EventAction>();
		
		// The run-away action is built every time and is first in the list.
		EventAction scrollAction = new EventActionScrollRunAway();
		scrollAction.init ();
		actions.Add(scrollAction);
		
		if(canBluff){
			
			// setItemRequired ties the bluff to one UNIQUE_BOOKOFBLUFF item and returns the action
			// that is then initialized and stored.
			EventAction bluffAction = new EventActionBluff().setItemRequired(ItemLibrary.get (ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF,1));
			bluffAction.init ();
			actions.Add(bluffAction);
		}
		
		// Disabled options are left out of the list entirely. The order is run-away, bluff,
		// corrupt.
		if(canCorrupt){
			EventAction corruptAction = new EventActionCorrupt();
			corruptAction.init ();
			actions.Add(corruptAction);
		}
		
		return actions;
	}
}
