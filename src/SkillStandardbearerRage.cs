/*
 * Standard bearer attack used as a skill with a two-turn cooldown, one use per turn and nbPACost
 * 0. Selecting it focuses and starts the attack immediately, and unselecting ends it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SkillStandardbearerRage : SkillAttackStandardBearer {

	#region INIT
	public SkillStandardbearerRage () {
		this.isSkill = true;
		this.nbTurnCouldown = 2;
        this.nbMaxUseTurn = 1;
		this.unfocusUnit = true;
		this.mustInteractWithBattle = true;
		this.nbPACost = 0;
	}

	#endregion

	#region SKILL BASE
    
    public override void initSkill () {
		// Attack data is loaded before the base setup runs.
		this.getAttackData();
		base.initSkill();
	}

	public override void selected () {
		base.selected();
		base.focus();
		base.start();
	}
	public override void unselected () {
		base.unselected();
		base.end();
	}

	#endregion

	#region GET DATA
	public override string getDescription () {
		return SkillLibrary.parseText(SkillLibrary.getDescription(this.skillID), new object[] {});
	}

	/// <summary>
	/// Fixed lock icon name, not derived from skillID.
	/// </summary>
	public override string getIconLock () {
		return "skill_neutral_rage_lock";
	}
	#endregion
}
