using UnityEngine;

/// <summary>
/// Skill archer bleeding.
/// </summary>
[System.Serializable]
public class SkillArcherBleeding : SkillAttackArcher {
	public int nbDamage = 1;

	/// <summary>
	/// Initializes a new instance of the <see cref="SkillArcherBleeding"/> class.
	/// </summary>
	public SkillArcherBleeding (){
		isSkill = true;
		// No cooldown, no action point cost, once per turn.
		nbTurnCouldown = 0;
		nbMaxUseTurn = 1;//once a turn
		nbPACost = 0;
		unfocusUnit = true;
		mustInteractWithBattle = true;
		//no bleeding
		canBleeding = false;
	}
	
	/// <summary>
	/// Inits the values.
	/// </summary>
	public override void initSkill(){
		getAttackData();
		isMissable = false;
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
	/// Begins the fight.
	/// </summary>
	public override void beginFight(int index, System.Action callback){
		//nbDamges
		fights[index].overrideDamage = true;
		fights[index].nbDamageFlat = nbDamage;
		//continue
		base.beginFight(index, callback);
	}
	
	/// <summary>
	/// Ends the attack.
	/// </summary>
	public override bool endAttack(HexaBattleUnit target, Fight fight){
		// Bleeding is added only when the base end succeeds; it cannot miss.
		if(!base.endAttack(target, fight)) return false;
		//apply buff to target
		//create the buff
		var b = BuffBleeding.create(target);
		Singleton<BuffManager>.Instance.addBuff(target, b);
		return true;
	}
	
	/// <summary>
	/// Gets the description.
	/// </summary>
	public override string getDescription(){
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID));
	}
	
}
