/*
 * Sets every stat of a ranged bandit before handing the unit to base setup; idType 1 is a sturdier
 * variant.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitCrossBowBandit : UnitSetup
{
	public UnitCrossBowBandit () : base ()
	{
	}
	
	public override Unit setup(Unit unit, int level, int idType){
		nbXPGive = 15;

		moveRange = 3;
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 1;

		attackMinRange = 1;
		attackMaxRange = 7;
		
		guardMod = false;
		vigilanceMod = false;
		opportunityMod = false;

		hasAggro = false;

		dodge = 5;
		critical = 0;
		accuracy = 95;

		life = 8;
		strength = 2;

		// idType 1 raises life from 8 to 12; every other idType keeps 8.
		if(idType==1){
			life = 12;
		}
		
		unit = base.setup(unit, level, idType);
		
		return unit;
	}	
}
