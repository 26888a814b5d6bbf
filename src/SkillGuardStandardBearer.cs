/*
 * The standard bearer's guard sets nbRiposte to 2 after the base initSkill has run, so this value
 * replaces whatever the base sets. The selected and locked icons add suffixes to one base name.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SkillGuardStandardBearer : SkillGuard {

	public SkillGuardStandardBearer() 
    {
    }

	public override void initSkill()
	{
		base.initSkill();
		
		this.nbRiposte = 2;
	}
	
	public override string getIcon()
	{
		return "skill_standard_bearer_guard";
	}
	
	public override string getIconSelected()
	{
		return getIcon() + "_select";
	}
	
	public override string getIconLock()
	{
		return getIcon() + "_lock";
	}

    public override string getDescription()
    {
		return TextManager.GetText("skill_guard_mod_counterattack_standardbearer") + " " + TextManager.GetText("skill_guard_end_turn");
    }
}
