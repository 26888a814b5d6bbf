using UnityEngine;

/// <summary>
/// Skill alchemist dazzle.
/// </summary>
[System.Serializable]
public class SkillAlchemistDazzle : SkillAttackAlchemist {
	public int percentDamagesAttack = 100;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="SkillAlchemistDazzle"/> class.
	/// </summary>
	public SkillAlchemistDazzle (){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
		//no blind effect
		canBlind = false;
	}
	
	/// <summary>
	/// Inits the values.
	/// </summary>
	public override void initSkill(){
		// getAttackData runs first so the values set next are not replaced by the attack data.
		getAttackData();
		isMissable = false;
		// With 100 the attack deals full base damage.
		percentDamages = percentDamagesAttack;
		base.initSkill();
	}
	
	/// <summary>
	/// Call when the skill is selected.
	/// </summary>
	public override void selected(){
		base.selected();
		focus();
		start();
	}
	
	/// <summary>
	/// Call when the skill is unselected.
	/// </summary>
	public override void unselected(){
		base.unselected();
		end();
	}
	
	/// <summary>
	/// Ends the attack.
	/// </summary>
	public override bool endAttack(HexaBattleUnit target, Fight fight){
		// The buff is added only when the base attack end succeeds.
		if(!base.endAttack(target, fight)) return false;
		//apply buff to target
		//create the buff
		var b1 = BuffDazzle.create(target);
		Singleton<BuffManager>.Instance.addBuff(target, b1);
		return true;
	}

	/// <summary>
	/// Gets the description.
	/// </summary>
	public override string getDescription(){
		// With no ammo left, the out of ammo message replaces the description.
		if(getAmmo() == 0){
			return SkillLibrary.parseText(SkillLibrary.getDisableMsg(SkillLibrary.DISABLE_MSG.OUT_OF_AMMO));
		} else {
			return SkillLibrary.parseText(SkillLibrary.getDescription(skillID));
		}
	}
	
}
