/*
 * Configures a weak melee enemy whose passive skill turns it into a zombie, with idType choosing
 * the variant. Variant -5 keeps the base stats without the passive, variant 1 has 8 life, and
 * variant 2 has 12 life and strength 2.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitPeasant : UnitSetup
{
	public UnitPeasant()		
	{
		
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 15; 

		aggroType = UnitSetup.AGGRO_TYPE.FRONT;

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
		critical = 0;
		accuracy = 95;

		life = 15;
		strength = 1;

		// The passive is assigned before the idType checks so the -5 branch can clear it.
		unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.PEASANT_TRANSFORM_ZOMBIE);

		if(idType == -5)
		{
			life = 15;
			strength = 1;
			unit.skillPassive = null;
		}
		if(idType == 1)
		{
			life = 8;
			strength = 1;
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
