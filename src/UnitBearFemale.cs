/*
 * Configures a single-attack melee enemy with 20 life. Its level 1 weapon rune is stripped and
 * given an armor-breaking effect of 8 plus opportunity-aggro immunity, then the unit goes to
 * base.setup.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitBearFemale : UnitSetup
{
	public UnitBearFemale()		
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

        Item item = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 1);
        // Clearing removes the rune's library effects so only the two added below apply.
        item.clearEffects();
        item.addEffect(ItemLibrary.ITEM_EFFECT.BREAK_ARMOR, 8);
        item.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_AGGRO_OPPORTUNITY, 2);
        unit.itemWeapon.equip(unit, item, 1);
        unit.itemWeapon.level = 1;

		unit = base.setup(unit, level, idType);
		
		return unit;
	}
}
