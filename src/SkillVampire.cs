/*
 * Once-per-turn free skill that drains 1 life from random living allies and heals the caster by
 * the total drained, stopping once the caster would reach full life.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

[System.Serializable]
public class SkillVampire : Skill {

	#region INIT

	public SkillVampire () {
		this.isSkill = true;
		this.nbTurnCouldown = 1;
		this.nbPACost = 0;
        this.nbMaxUseTurn = 1;
		this.unfocusUnit = true;
		this.mustInteractWithBattle = false;
	}

	#endregion

	#region SKILL BASE 

	public override bool checkUse () {
		if (!base.checkUse()) {
			return false;
		}
		// Refused at full life, and when the team list is null or holds a single unit.
		if (this.character.lifeCurrent == this.character.lifeMax) {
			return false;
		}
		List<HexaBattleUnit> characters = UnitsManager.getCharactersNotDead(this.character.team);
		if (characters == null || characters.Count == 1) {
			return false;
		}
		return true;
	}

	public override bool use () {
		if (!base.use()) {
			return false;
		}
		int nbLife = 0;
		List<HexaBattleUnit> characters = UnitsManager.getCharactersNotDead(this.character.team);
		characters.Shuffle();
		foreach (HexaBattleUnit characterAlly in characters) {
			// The caster is skipped so it never drains itself.
			if (characterAlly == this.character) {
				continue;
			}
			Damage damage = new Damage();
			damage.target = BattleConfig.DamageTarget.Life;
			damage.type = BattleConfig.DamageType.Normal;
			damage.nb = 1;
			characterAlly.takeDamages(damage, false, null);
			nbLife ++;
			// Example: caster at 7 of 10 life; after three allies nbLife is 3, and 7 + 3 >= 10
			// stops the loop. With fewer allies the heal is smaller.
			if (this.character.lifeCurrent + nbLife >= this.character.lifeMax) {
				break;
			}
		}
		// The selection is cleared from the heal callback.
		this.character.heal(nbLife, 
			delegate() {
				Singleton<SkillManager>.Instance.unselectSkill(0.3f);
			}
		);
		return true;
	}
	#endregion
}
