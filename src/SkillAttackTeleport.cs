/*
 * Attack skill that keeps the SkillAttack behaviour unchanged; its use check only relays the base
 * result.
 */
using UnityEngine;

[System.Serializable]
public class SkillAttackTeleport : SkillAttack {

	#region INIT
	public SkillAttackTeleport () {
		
	}
	#endregion

	#region SKILL BASE
	public override bool checkUse () {
		if (!base.checkUse()) {
			return false;
		}
		return true;
	}
	#endregion
}
