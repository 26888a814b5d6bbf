/*
 * Configures a ranged enemy that hits at range 1 to 2, with vigilance instead of guard or
 * opportunity, and with hasAggro off. idType 1, 2 or 3 raises life to 8, 10 or 16; any other value
 * keeps 5.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitRedBowman : UnitSetup
{
	public UnitRedBowman()		
	{
		
	}
	
	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 10; 

		moveRange = 2; 
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 2;
		
		attackMinRange = 1;
		attackMaxRange = 2;
		
		guardMod = false;
		vigilanceMod = true;
		opportunityMod = false;
		hasAggro = false;

		dodge = 5;
		critical = 0;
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
