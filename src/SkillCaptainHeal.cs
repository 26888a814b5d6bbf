/*
 * Free skill, usable once per turn with a one-turn cooldown, that heals each living unit returned
 * for the caster's team by 2 life and then clears the skill selection.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SkillCaptainHeal : Skill {

	#region INIT

	public SkillCaptainHeal () {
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
		List<HexaBattleUnit> listCharacter = UnitsManager.getCharactersNotDead(this.character.team);
		foreach (HexaBattleUnit characterAlly in listCharacter) {
			characterAlly.heal(2);
			// The restore effect only appears for allies inside the player's field of view; allies
			// outside it are still healed, without the effect.
			if (Singleton<UnitsManager>.Instance.isInFOVPlayer(characterAlly.tileCoord)) {
				new HexaFX(HexaFX.Type.Restore, ((Component) characterAlly).transform.position, null);
			}
		}
		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
		return true;
	}

	#endregion
}
