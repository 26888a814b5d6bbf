/*
 * Free skill with a two-turn cooldown and one use per turn that plays a restore effect, then gives
 * its unit a buff with hasFreeMove set and clears the selection.
 */
using UnityEngine;

[System.Serializable]
public class SkillNeutralCharge : Skill {

	#region INIT
	public SkillNeutralCharge () {
		this.isSkill = true;
		this.unfocusUnit = true;
		this.nbTurnCouldown = 2;
        this.nbMaxUseTurn = 1;
		this.nbPACost = 0;
        this.mustInteractWithBattle = false;

    }
    #endregion

    #region SKILL BASE
    public override bool use () {
		if (!base.use()) {
			return false;
		}
		new HexaFX(HexaFX.Type.Restore, this.character.transform.position, null);
		this.giveBuff ();
		return true;
	}

	/// <summary>
	/// Clears the skill selection as well as adding the buff.
	/// </summary>
	public void giveBuff () {
		Buff buff = Buff.create(this.character);
		buff.hasFreeMove = true;
		Singleton<BuffManager>.Instance.addBuff (this.character, buff);
		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
	}
    #endregion

    #region GET DATA

    /// <summary>
    /// Parsed with an empty argument list.
    /// </summary>
    public override string getDescription() {
        return SkillLibrary.parseText(SkillLibrary.getDescription(this.skillID), new object[] {});
    }
    #endregion

	/// <summary>
	/// Fixed lock icon name instead of one derived from skillID.
	/// </summary>
	public override string getIconLock () {
		return "skill_neutral_sprint_lock";
	}
}
