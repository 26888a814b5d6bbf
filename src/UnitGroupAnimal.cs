/*
 * Base for enemy groups whose texts come from the beast set of text keys. txtIntro and
 * txtBattleSuccess each pick one of their keys at random. getActions builds the pre-battle
 * choices: a scroll run-away, then a discreet option if canDiscretly is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class UnitGroupAnimal : UnitGroup {
	
	public bool canFeed=false;
    /// <summary>
    /// Defaults to true. OptionalField lets serialized data that lacks this field still load.
    /// </summary>
    [OptionalField]
    public bool canDiscretly=true;
	
	public UnitGroupAnimal noFeed(){
		canFeed = true;
		return this;
	}
	
	public override string txtIntro(){
		// The cases cover 1 to 3. Any other value from the range call gives an empty string.
		switch(RandomConfig.Range(1,4)){
		case 1:
			return TextManager.GetText("event_enemy_beast1");
		case 2:
			return TextManager.GetText("event_enemy_beast2");
		case 3:
			return TextManager.GetText("event_enemy_beast3");
		}
		return string.Empty;
	}
	
	public override string txtBattleSuccess(){
        // Only 1 and 2 map to victory keys. Any other value gives an empty string.
        switch(RandomConfig.Range(1, 3)){
		    case 1:
			    return TextManager.GetText("event_ennemy_victoryb1");
		    case 2:
			    return TextManager.GetText("event_ennemy_victoryb2");
		}
		return string.Empty;
	}
	
	public string txtFeed(){
		return TextManager.GetText("event_enemy_beast_corrupt");
	}
	
	public string txtDiscretly(){
        return TextManager.GetText("event_enemy_beast_diversion");
    }
	
	public override List<EventAction> getActions(){
		List<EventAction> actions = new List<EventAction>();
		
		// The run-away action is always built and always comes first in the returned list.
		EventAction scrollAction = new EventActionScrollRunAway();
		scrollAction.init ();
		actions.Add(scrollAction);
		
        if(this.canDiscretly){
            EventAction discretlyAction = new EventActionDiscretly();
            discretlyAction.init ();
            actions.Add(discretlyAction);
        }

		return actions;
	}
}
