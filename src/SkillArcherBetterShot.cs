using UnityEngine;

/// <summary>
/// Skill archer better shot.
/// </summary>
[System.Serializable]
public class SkillArcherBetterShot : SkillAttackArcher {
	/// <summary>
	/// Overrides the critical chance of each fight with 50 percent.
	/// </summary>
	public int percentCritical = 50;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="SkillArcherBetterShot"/> class.
	/// </summary>
	public SkillArcherBetterShot (){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}
	
	/// <summary>
	/// Inits the values.
	/// </summary>
	public override void initSkill(){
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

	/// <summary>
	/// Begins the fight.
	/// </summary>
	public override void beginFight(int index, System.Action callback){
		//percent Critical
		fights[index].percentCritical = percentCritical;
		//continue
		base.beginFight(index, callback);
	}
	
	/// <summary>
	/// Gets the description.
	/// </summary>
	public override string getDescription(){
		// The chance shows in the description, so 50 appears as 50.
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), percentCritical);
	}
	
}
