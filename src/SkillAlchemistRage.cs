using UnityEngine;

/// <summary>
/// Skill alchemist rage.
/// </summary>
[System.Serializable]
public class SkillAlchemistRage : SkillAttackAlchemist {
	
	/// <summary>
	/// Initializes a new instance of the <see cref="SkillAlchemistRage"/> class.
	/// </summary>
	public SkillAlchemistRage (){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
		// Costs no action points, with a cooldown of 2 turns and one use per turn.
		nbPACost = 0;
	}
	
	/// <summary>
	/// Inits the values.
	/// </summary>
	public override void initSkill(){
		// Attack data is loaded before base init, which uses it.
		getAttackData();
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

	#region ModelView
	
	/// <summary>
	/// Gets the description.
	/// </summary>
	public override string getDescription(){
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID));
	}

	/// <summary>
	/// Icon key shown while the skill is locked; the archer rage uses the same key.
	/// </summary>
	public override string getIconLock(){
		return "skill_neutral_rage_lock";
	}
	
	#endregion
}
