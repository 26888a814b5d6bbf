/*
 * A spearman attack that deals 50 percent damage, never misses and adds a bleeding buff to the
 * target.
 */
using UnityEngine;

[System.Serializable()]
public class SkillSpearManBleeding : SkillAttackSpearMan {
	public SkillSpearManBleeding(){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;

		// The base canBleeding flag is cleared; endAttack adds BuffBleeding itself.
		canBleeding = false;
	}

	public override void initSkill(){
		getAttackData();
		
		percentDamages = 50;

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

	public override bool endAttack(HexaBattleUnit target, Fight fight){
		if (!base.endAttack(target, fight)){
			return false;
		}
		// Applied only after base.endAttack returned true; on false nothing is added.
		BuffBleeding buff = BuffBleeding.create(target);
		Singleton<BuffManager>.Instance.addBuff(target, buff);

		return true;
	}

	public override string getDescription(){
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {});
	}
}
