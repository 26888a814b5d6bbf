/*
 * Holds the skill currently selected for the active unit and moves it through selection, use and
 * unselection, pushing the matching BattleState change at each step. specialSkills receive unit
 * movement and death events, and only the ones with a non-zero level are notified. Start and reset
 * both rebuild the list and the potion skill.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillManager : Singleton<SkillManager> {
	

	/// <summary>
	/// Holds the one selected skill. Selecting another first calls unselected on this one.
	/// </summary>
	[System.NonSerialized]
	public Skill activeSkill;
	public List<Skill> specialSkills;
	public SkillPotion skillPotion;

	
	
	
	public SkillManager(){}
	
	
	
	
	public void reset() {
		activeSkill = null;
		specialSkills = new List<Skill> ();
		skillPotion = new SkillPotion ();
		skillPotion.initSkill ();
	}
	
	
	
	private void Start() {
		activeSkill = null;
		specialSkills = new List<Skill> ();
		skillPotion = new SkillPotion ();
		skillPotion.initSkill ();
	}
	
	public void init() {
		
	}
	
	public void addSpecialSkill(Skill skill) {
		specialSkills.Add (skill);
	}
	public void removeSpecialSkill(Skill skill) {
		specialSkills.Remove (skill);
	}
	
	// reset skill used
	public void resetSkill() {
		if (activeSkill == null) {
			return;
		}
		
		activeSkill = null;
	}
	
	//on select skill (eg: power icon)
	public void selectSkill(Skill skill) {
		selectSkill(skill, true);
	}
	/// <summary>
	/// When forceEqual is true, reselecting the active skill does nothing. When it is false, the
	/// same skill goes through unselect and select again. The state changes to UnitSkillSelected
	/// before the skill's own selected hook runs.
	/// </summary>
	public void selectSkill(Skill skill, bool forceEqual) {

		if (skill == null) {
			return;
		}


		if (forceEqual && activeSkill == skill) {

			return;
		}


		GameConfig.DebugLog ("Skill selected : "+skill);
		
		if (activeSkill != null) {
			activeSkill.unselected ();
			resetSkill ();
		}
		
		activeSkill = skill;
		
		Singleton<BattleState>.Instance.changeState (BattleState.State.UnitSkillSelected);
		
		activeSkill.selected ();
		
	}
	
	
	// Use last skill, selected (launch animation, works)
	public void useSkill() {
		// Expects a skill to have been selected before this is called.
		activeSkill.start ();
		Singleton<BattleState>.Instance.changeState (BattleState.State.UnitSkillUsing);
	}
	
	
	// Unselect last skill, selected, reset etc... (mouse out)
	public void unselectSkill() {
		unselectSkill (0f);
	}
	public void unselectSkill(float delay) {
		if (activeSkill == null) {
			return;
		}
		activeSkill.unselected ();
		resetSkill ();

		
		// A delay of 0 changes the state at once. Any other value goes through the delayed
		// overload.
		if (delay == 0f) {
			Singleton<BattleState>.Instance.changeState (BattleState.State.UnitSkillEndSelected);
		}
		else {
			Singleton<BattleState>.Instance.changeState (BattleState.State.UnitSkillEndSelected, delay);
		}
		
	}
	
	
	
	
	/***** Query *****/
	
	public bool hasActiveSkill () {
		if (activeSkill == null) {
			return false;	
		}
		return true;
	}
	
	
	
	
	
	// Se placer au centre du groupes de unit soi-même si aucune cible
	public bool unfocusUnit() {
		if (hasActiveSkill () && activeSkill.unfocusUnit == true) {
			return true;
		}
		return false;
	}
	
	
	/// <summary>
	/// Skills at level 0 are treated as not learned and get no events.
	/// </summary>
	public void endMoveStep(HexaBattleUnit unit) {
		foreach (Skill skill in specialSkills) {
			if (skill.skillLevel == 0) {
				continue;
			}
			skill.endMoveStep(unit);
		}
	}
	
	public void endMove(HexaBattleUnit unit) {
		foreach (Skill skill in specialSkills) {
			if (skill.skillLevel == 0) {
				continue;
			}
			skill.endMove(unit);
		}
	}
	
	public void unitDead(HexaBattleUnit unit) {
		foreach (Skill skill in specialSkills) {
			if (skill.skillLevel == 0) {
				continue;
			}
			skill.unitDead(unit);
		}
	}
}
