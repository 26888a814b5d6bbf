/*
 * Passive with no behaviour beyond flags and icons; initSkill marks it as skill and passive once
 * the base setup ran.
 */
using UnityEngine;

[System.Serializable]
public class SkillPassiveArcher : Skill {

	#region INIT

	public SkillPassiveArcher () {
	}

	public override void initSkill () {
		base.initSkill ();
		this.isSkill = true;
		this.isPassive = true;
	}

	public override string getIcon () {
		return SkillLibrary.getIcon(this.skillID) + "_select";
	}
	/// <summary>
	/// Lock icon is identical to the normal one.
	/// </summary>
	public override string getIconLock () {
		return SkillLibrary.getIcon(this.skillID) + "_select";
	}
	#endregion
}
