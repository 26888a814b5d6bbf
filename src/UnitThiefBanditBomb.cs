/*
 * Sets a ranged bandit's stats, then scales dodge, critical and accuracy by the current floor
 * before base setup runs.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitThiefBanditBomb : UnitSetup
{
	public UnitThiefBanditBomb () : base ()
	{
	}
	
	public override Unit setup(Unit unit, int level, int idType){
		nbXPGive = 20;

		moveRange = 3;
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 2;
		
		attackMinRange = 1;
		attackMaxRange = 3;
		
		guardMod = false;
		vigilanceMod = true;
		opportunityMod = false;

		hasAggro = false;

		dodge = 5;
		critical = 0;
		accuracy = 100;
		
		life = 12;
		strength = 2;
		
		if(idType==1){
			life = 15;
		}

		// Each bonus is its per-day multiplier times floorCurrent, rounded by Mathf.RoundToInt; a
		// multiplier of 0.5 on floor 3 gives 1.5, rounded to 2, so dodge becomes 7.
		dodge += Mathf.RoundToInt(WorldConfig.multiplierDodgePerDay*WorldFloorStore.GetInstance().floorCurrent);
		critical += Mathf.RoundToInt(WorldConfig.multiplierCriticalPerDay*WorldFloorStore.GetInstance().floorCurrent);
		accuracy += Mathf.RoundToInt(WorldConfig.multiplierAccuracyPerDay*WorldFloorStore.GetInstance().floorCurrent);

		unit = base.setup(unit, level, idType);
		
		return unit;
	}	
}
