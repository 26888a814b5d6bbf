/*
 * A spearman attack with nbPACost set to 0 and a fixed lock icon.
 */
using UnityEngine;

[System.Serializable()]
public class SkillSpearmanRage : SkillAttackSpearMan {

	public SkillSpearmanRage(){

		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
		// A zero action-point cost, set on top of the usual skill flags.
		nbPACost = 0;
	}

	public override void initSkill(){
		getAttackData();
		base.initSkill();
	}

	public override void selected(){
		base.selected();
		focus();
		start();
	}

	public override void unselected(){
		base.unselected();
		end();
	}

	public override string getDescription(){
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {});
	}

	/// <summary>
	/// Returns the same icon name whatever skillID holds.
	/// </summary>
	public override string getIconLock(){
		return "skill_neutral_rage_lock";
	}
}
