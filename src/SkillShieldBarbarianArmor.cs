/*
 * Free skill, usable once per turn, that plays a restore effect, adds a buff with duration -1 and
 * armorVirtual 1 to its own unit, then refreshes the unit UI and clears the selection.
 */
using UnityEngine;

[System.Serializable]
public class SkillShieldBarbarianArmor : Skill {

	#region INIT

	public SkillShieldBarbarianArmor () {
		this.isSkill = true;
		this.nbTurnCouldown = 1;
		this.nbPACost = 0;
        this.nbMaxUseTurn = 1;
		this.unfocusUnit = true;
		this.mustInteractWithBattle = false;
	}

	#endregion

	#region SKILL BASE 

	public override bool use () {
		if (!base.use()) {
			return false;
		}
		new HexaFX(HexaFX.Type.Restore, ((Component) this.character).transform.position, null);
		// A fresh buff is made for each use instead of changing an existing one.
		Buff buff = Buff.create(this.character);
		buff.duration = -1;
		buff.armorVirtual = 1;
		Singleton<BuffManager>.Instance.addBuff(this.character, buff);
		// Follows addBuff so the redraw includes the new buff.
		this.character.uiUnit.refresh();
		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
		return true;
	}

	#endregion
}
