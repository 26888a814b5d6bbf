/*
 * Configures a slow zombie enemy with 2 life by default, with idType picking the variant. Each
 * check matches a distinct value, so at most one applies before base.setup.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitPeasantZombie : UnitSetup
{
	public UnitPeasantZombie()		
	{
		
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 15; 

		aggroType = UnitSetup.AGGRO_TYPE.FRONT;

		moveRange = 1; 
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 2;
		
		attackMinRange = 0;
		attackMaxRange = 1;

		guardMod = false;
		vigilanceMod = false;
		opportunityMod = true;

		dodge = 0;
		critical = 0;
		accuracy = 95;

		life = 2;
		strength = 1;
		// Variant -4 cannot move: it has zero move uses, one action point and one attack.
		if(idType == -4)
		{
			nbXPGive = 10;
			life = 3;
			strength = 1;
			critical = 0;
			
			battlePAMax = 1;
        	moveMaxUsePerTurn = 0;
        	attackMaxUsePerTurn = 1;
		}

		// Variant -3 gives only 5 XP with 3 life, while variant -2 has 10 life and keeps the
		// default XP.
		if(idType == -3)
		{
			nbXPGive = 5;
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
			life = 6;
			strength = 1;
		}
		if(idType == 2)
		{
			life = 12;
			strength = 1;
			
        }

		unit = base.setup(unit, level, idType);

		return unit;
	}
}
