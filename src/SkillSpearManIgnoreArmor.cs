/*
 * A spearman attack that, while selected, gives the attacker a buff with percentIgnoreArmor at
 * 100.
 */
using UnityEngine;

[System.Serializable()]
public class SkillSpearManIgnoreArmor : SkillAttackSpearMan {

	[System.NonSerialized]
	[DoNotSerialize]
	public Buff buffIgnoreArmor;

	public SkillSpearManIgnoreArmor(){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	/// <summary>
	/// Only loads attack data; unlike the break-armor skill, it does not set isMissable.
	/// </summary>
	public override void initSkill(){
		getAttackData();
		base.initSkill();
	}

	public override void selected(){
		// Created and added before base.selected; unselected removes this same instance before the
		// base cleanup.
		buffIgnoreArmor = Buff.create(character);
		buffIgnoreArmor.percentIgnoreArmor = 100;
		Singleton<BuffManager>.Instance.addBuff(character, buffIgnoreArmor);

		base.selected();
		focus();
		start();
	}

	public override void unselected(){
		Singleton<BuffManager>.Instance.deleteBuff(character, buffIgnoreArmor);
		base.unselected();
		end();
	}



	public override string getDescription(){
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {});
	}
}
