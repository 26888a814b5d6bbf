using UnityEngine;

/// <summary>
/// Skill alchemist poison.
/// </summary>
[System.Serializable]
public class SkillAlchemistPoison : SkillAttackAlchemist {
	public int percentDamagesAttack = 100;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="SkillAlchemistPoison"/> class.
	/// </summary>
	public SkillAlchemistPoison (){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
		//no poisonous effect
		canPoison = false;
	}
	
	/// <summary>
	/// Inits the values.
	/// </summary>
	public override void initSkill(){
		// getAttackData runs before the overrides so they are not replaced by the attack data.
		getAttackData();
		isMissable = false;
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
		if(!base.endAttack(target, fight)) return false;
		//apply the poison
		BuffPoison b1 = BuffPoison.create(target);
		Singleton<BuffManager>.Instance.addBuff(target, b1);
		return true;
	}
	
	/// <summary>
	/// Gets the description.
	/// </summary>
	public override string getDescription(){
		// With no ammo, the out of ammo message is shown instead.
		if(getAmmo() == 0){
			return SkillLibrary.parseText(SkillLibrary.getDisableMsg(SkillLibrary.DISABLE_MSG.OUT_OF_AMMO));
		} else {
			return SkillLibrary.parseText(SkillLibrary.getDescription(skillID));
		}
	}
	
}
