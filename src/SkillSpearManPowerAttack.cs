/*
 * A spearman attack that never misses and adds damageSupSkill to its damage, with a sound at the
 * start.
 */
using UnityEngine;

[System.Serializable()]
public class SkillSpearManPowerAttack : SkillAttackSpearMan {

	public int damageSupSkill = 3;

	public SkillSpearManPowerAttack(){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override void initSkill(){
		getAttackData();

		// Copied into damageSup after the attack data is read.
		damageSup = damageSupSkill;

		isMissable = false;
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


	public override void startAttack(){
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_darion_power_atk", this.character.gameObject);
		base.startAttack();
	}

	/// <summary>
	/// The preview adds the same bonus: a base life value of 5 shows as 8 with the default of 3.
	/// </summary>
	public override StringDamage calculDamageIcon(Unit unit){
		StringDamage strDmg = base.calculDamageIcon(unit);
		strDmg.life += damageSupSkill;
		return strDmg;
	}

	public override string getDescription(){

		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] { damageSupSkill});
	}
}
