/*
 * Paladin taunt variant with zero cooldown and nbPACost, limited to one use per turn.
 */
using UnityEngine;

[System.Serializable]
public class SkillLordBarbarianTaunt : SkillPaladinTaunt {

	#region INIT
	public SkillLordBarbarianTaunt () {
		this.nbTurnCouldown = 0;
        this.nbMaxUseTurn = 1;
        this.nbPACost = 0;
	}
	#endregion

}
