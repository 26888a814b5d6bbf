/*
 * Chooses one enemy composition for an encounter from the archetypes list and turns it into units.
 * The choice uses the current world day plus nbDaysSup and the requested difficulty. getGroup and
 * getUnits run the same three-step choice, and getUnits then asks the chosen archetype for its
 * units. Subclasses supply the intro and victory texts and the actions offered before a battle.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;

public class UnitGroup {
	
	public static int step1=4;
	public static int step2=8;
	public static int step3=10;
    /// <summary>
    /// Days added to the world day before archetype windows are checked. OptionalField lets
    /// serialized data that lacks this field still load.
    /// </summary>
    [OptionalField]
    public int nbDaysSup=0;
	
	public List<UnitGroupArchetype> archetypes = new List<UnitGroupArchetype>();
	
	public virtual string txtIntro(){
		return string.Empty;
	}
	
	public virtual string txtBattleSuccess(){
		return string.Empty;
	}
	
	public string txtRunaway(){
		return TextManager.GetText("event_enemy_scroll_runaway");
	}
	
	public virtual List<EventAction> getActions(){
		return new List<EventAction>();
	}
	
	public UnitGroup setNbDaysSup(int value){
		nbDaysSup = value;
		return this;
	}
	
	public UnitGroupArchetype getGroup(HexaEvent.DIFFICULTY difficulty){
		int nbDays = WorldTime.GetInstance().nbDays + nbDaysSup;
		if(nbDays<=0)
			nbDays=1;
		var possibils = new List<UnitGroupArchetype>();
		foreach(var archetype in archetypes){
			// The first pass keeps archetypes of the requested difficulty whose day window holds
			// nbDays. An nbDayMax of 0 means there is no upper limit.
			if(archetype.nbDayMax!=0 && nbDays>archetype.nbDayMax)
				continue;
			if(difficulty!=archetype.difficulty)
				continue;
			if(nbDays>=archetype.nbDayMin)
				possibils.Add(archetype);
		}	
		
		if(possibils.Count==0){
			foreach(var archetype in archetypes){
				// This pass ignores difficulty and treats nbDayMax as exclusive. At day 5, an
				// archetype with window 3 to 5 passes the first pass but not this one.
				if(archetype.nbDayMax!=0 && nbDays>=archetype.nbDayMax)
					continue;
				if(nbDays>=archetype.nbDayMin)
					possibils.Add(archetype);
			}
		}
		
		if(possibils.Count==0){
			// This is the last resort, and it throws if archetypes is empty.
			possibils.Add(archetypes[0]);
		}
		
		possibils.Shuffle();
		return possibils[0];
	}
	
	public List<Unit> getUnits(HexaEvent.DIFFICULTY difficulty){
		// Unlike getGroup, a zero or negative sum is not raised to 1 here, so it is compared as it
		// is.
		int nbDays = WorldTime.GetInstance().nbDays + nbDaysSup;
		var possibils = new List<UnitGroupArchetype>();
		foreach(var archetype in archetypes){
			if(archetype.nbDayMax!=0 && nbDays>archetype.nbDayMax)
				continue;
			if(difficulty!=archetype.difficulty)
				continue;
			if(nbDays>=archetype.nbDayMin)
				possibils.Add(archetype);
		}	
		
		if(possibils.Count==0){
			foreach(var archetype in archetypes){
				if(archetype.nbDayMax!=0 && nbDays>=archetype.nbDayMax)
					continue;
				if(nbDays>=archetype.nbDayMin)
					possibils.Add(archetype);
			}
		}
		
		if(possibils.Count==0){
			possibils.Add(archetypes[0]);
		}
		
		possibils.Shuffle();
		var units = new List<Unit>();
		
		GameConfig.DebugLog("DIFFICULTY : "+difficulty);
		
		units.AddRange(possibils[0].getUnits());
		
		return units;
	}
}
