/*
 * Configures a single-attack melee enemy with 20 life, or 8 when idType is -1. It is armed with a
 * weapon rune that ignores armor by 2 and grants opportunity-aggro immunity before base.setup
 * runs.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitBearMale : UnitSetup
{
	public UnitBearMale()		
	{
		
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 20; 

		aggroType = UnitSetup.AGGRO_TYPE.FRONT_ADJACENT;

		moveRange = 6; 
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 1;

		attackMinRange = 0;
		attackMaxRange = 1;

		guardMod = true;
		vigilanceMod = false;
		opportunityMod = true;

		dodge = 5;
		critical = 10;
		accuracy = 95;

		life = 20;
		strength = 2;
		// Variant -1 lowers only life; strength and the weapon rune stay the same.
		if(idType == -1)
		{
			life = 8;
		}

        Item item = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 1);
        item.clearEffects();
        item.addEffect(ItemLibrary.ITEM_EFFECT.IGNORE_ARMOR, 2);
        item.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_AGGRO_OPPORTUNITY, 2);
        unit.itemWeapon.equip(unit, item, 1);
        unit.itemWeapon.level = 1;

		unit = base.setup(unit, level, idType);

		return unit;
	}
}
