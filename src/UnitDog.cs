/*
 * Sets the dog's stats in the constructor instead of in setup, so they are already in place before
 * any setup call. setup then delegates to base.setup and afterward adds a zero-value armor effect
 * to the unit's armor item.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitDog : UnitSetup
{
	public UnitDog()		
	{
		life = 4;
		strength = 3;
		
		dodge = 10;
		critical = 10;
		accuracy = 90;
		
		moveRange = 3;
		
		attackMinRange = 0;
		attackMaxRange = 1;
		
		battlePAMax = 3;
		moveMaxUsePerTurn = 2;
		attackMaxUsePerTurn = 2;
		
		guardMod = false;
		vigilanceMod = false;
		opportunityMod = true;

	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		unit = base.setup(unit, level, idType);

        unit.itemArmor.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 0);

		return unit;
	}
}
