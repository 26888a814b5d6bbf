using UnityEngine;

/// <summary>
/// Skill archer rage.
/// </summary>
[System.Serializable]
public class SkillArcherRage : SkillAttackArcher {
	
	/// <summary>
	/// Initializes a new instance of the <see cref="SkillArcherRage"/> class.
	/// </summary>
	public SkillArcherRage (){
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
		// Attack data is loaded before base init.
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
	/// Same locked icon key as the alchemist rage.
	/// </summary>
	public override string getIconLock(){
		return "skill_neutral_rage_lock";
	}
	
	#endregion
}
