/*
 * Configures a melee dog enemy with FRONT_ADJACENT aggro, guard and opportunity, and no items
 * equipped. Life is chosen by idType: 8 for variant 1, 12 for variant 2, otherwise 5, and strength
 * is 2 in every case.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitRottweiller : UnitSetup
{
	public UnitRottweiller()		
	{
		
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 15; 
		
		aggroType = UnitSetup.AGGRO_TYPE.FRONT_ADJACENT;
		
		moveRange = 3; 
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 1;
		
		attackMinRange = 0;
		attackMaxRange = 1;
		
		guardMod = true;
		vigilanceMod = false;
		opportunityMod = true;

		dodge = 5;
		critical = 20;
		accuracy = 95;
		
		life = 5;
		strength = 2;
		if(idType == 1)
		{
			life = 8;
			strength = 2;
		}
		if(idType == 2)
		{
			life = 12;
			strength = 2;
		}

		unit = base.setup(unit, level, idType);
		
		return unit;
	}
}
