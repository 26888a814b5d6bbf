/*
 * Passive skill whose only effect is adding a BuffOpportunity to its unit when the skill is
 * initialised.
 */
using System;
using UnityEngine;

[Serializable]
public class SkillOpportunity : Skill{

	public SkillOpportunity() : base(){
	}

	public override void initSkill ()
	{
		isSkill = true;
		isPassive = true;
		base.initSkill ();
		BuffOpportunity b = BuffOpportunity.create(character);
		Singleton<BuffManager>.Instance.addBuff (character, b);
	}
}
