/*
 * Configures a ranged skeleton that attacks at range 1 to 3 once per turn, with idType picking the
 * variant. Variant -3 has 3 life and -2 has 10; variants 1, 2 and 3 have 8, 10 and 16; any other
 * value keeps 5.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitSkeletonArcher : UnitSetup
{
	public UnitSkeletonArcher()		
	{
		
	}
	
	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 10; 

		moveRange = 2; 
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 1;
		
		attackMinRange = 1;
		attackMaxRange = 3;
		
		guardMod = false;
		vigilanceMod = true;
		opportunityMod = false;
		hasAggro = false;
		
		dodge = 5;
		critical = 0;
		accuracy = 95;
		
		life = 5;
		strength = 2;
		
		// Both negative variants drop strength to 1.
		if(idType == -3)
		{
			life = 3;
			strength = 1;	
			critical = 0;
		}

		if(idType == -2)
		{
			life = 10;
			strength = 1;
			critical = 0;
		}
		if(idType == 1)
		{
			life = 8;
			strength = 2;
		}
		if(idType == 2)
		{
			life = 10;
			strength = 2;
		}
		if(idType == 3)
		{
			life = 16;
			strength = 2;
			
        }

		unit = base.setup(unit, level, idType);
		return unit;
	}
}
