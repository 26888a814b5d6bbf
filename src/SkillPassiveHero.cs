/*
 * Passive that, in initSkill, gives its unit a buff with duration -1 setting
 * immuneMoveMeleePenality and immuneOpportunityMove; both icons use the _select suffix.
 */
using System;
using UnityEngine;

[Serializable]
public class SkillPassiveHero : Skill
{
	#region INIT
	
	public SkillPassiveHero () {
	}
	
	public override void initSkill () {
		base.initSkill ();
		this.isSkill = true;
		this.isPassive = true;
		// Created here, so it is added each time initSkill runs.
		Buff buffHero = Buff.create(this.character);
		buffHero.duration = -1;
		buffHero.immuneMoveMeleePenality = true;
		buffHero.immuneOpportunityMove = true;
		Singleton<BuffManager>.Instance.addBuff (this.character, buffHero);
	}
	
	public override string getIcon () {
		return SkillLibrary.getIcon(this.skillID) + "_select";
	}
	public override string getIconLock () {
		return SkillLibrary.getIcon(this.skillID) + "_select";
	}
	#endregion
}
