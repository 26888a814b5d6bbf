/*
 * Configures a melee wolf enemy with nbXPGive 10 and front-adjacent aggro, whose life and strength
 * depend on idType; it has no skill overrides.
 */
using System;

[System.Serializable]
public class UnitWolf : UnitSetup
{
	public UnitWolf()
	{
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 10;
		
		aggroType = UnitSetup.AGGRO_TYPE.FRONT_ADJACENT;
		
		moveRange = 3;
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 1;
		attackMinRange = 0;
		attackMaxRange = 1;
		guardMod = false;
		vigilanceMod = false;
		opportunityMod = true;
		dodge = 0;
		critical = 10;
		accuracy = 95;
		life = 4; // Default wolf = 4
		strength = 2;
		
		// idType -1 gives 3 life and strength 1, and 1, 2 and 3 give 6, 10 and 15 life; 0 or any
		// other value keeps 4 life and strength 2.
		if (idType == -1)
		{
			life = 3;
			strength = 1;
		}
		else if (idType == 1)
		{
			life = 6; // Wolf alpha
			strength = 2;
		}
		else if (idType == 2)
		{
			life = 10; // Wolf chef
			strength = 2;
		}
		else if (idType == 3)
		{
			life = 15; // Wolf Lord
			strength = 2;
		}
		
		unit = base.setup(unit, level, idType);

		return unit;
	}
}
