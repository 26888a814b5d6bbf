/*
 * A standard-bearer attack that never misses and, while selected, gives the attacker a breakArmor
 * buff of nbBreakArmor.
 */
using UnityEngine;

[System.Serializable()]
public class SkillStandardBearerBreakArmor : SkillAttackStandardBearer {

	[System.NonSerialized]
	[DoNotSerialize]
	public Buff buffBreakArmor;

	/// <summary>
	/// Buff strength and the single description argument.
	/// </summary>
	public int nbBreakArmor = 1;

	public SkillStandardBearerBreakArmor(){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override void initSkill(){
		getAttackData();
		isMissable = false;
		base.initSkill();
	}
	
	public override void selected(){
		// Added before base.selected and deleted by reference in unselected, so the field must
		// still hold this instance when the skill is unselected.
		buffBreakArmor = Buff.create(character);
		buffBreakArmor.breakArmor = nbBreakArmor;
		Singleton<BuffManager>.Instance.addBuff(character, buffBreakArmor);
		
		base.selected();
		focus();
		start();
	}
	
	public override void unselected(){
		Singleton<BuffManager>.Instance.deleteBuff(character, buffBreakArmor);
		base.unselected();
		end();

	}

	public override string getDescription(){
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] { nbBreakArmor }); 
	}
}
