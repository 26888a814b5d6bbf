/*
 * Configures a melee enemy that can attack twice per turn. It then equips a level 1 weapon rune
 * whose library effects are replaced by a single life-steal effect of 2, before handing the unit
 * to base.setup.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitAxeBarbarian : UnitSetup
{
	public UnitAxeBarbarian()		
	{
		
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 15; 

		aggroType = UnitSetup.AGGRO_TYPE.FRONT_ADJACENT;

		moveRange = 6; 
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 2;

		attackMinRange = 0;
		attackMaxRange = 1;

		guardMod = true;
		vigilanceMod = false;
		opportunityMod = true;

		dodge = 5;
		critical = 20;
		accuracy = 95;

		life = 10;
		strength = 2;

        Item item = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 1);
        // Clearing first means only the effect added next stays on the rune.
        item.clearEffects();
        item.addEffect(ItemLibrary.ITEM_EFFECT.LIFE_STEAL, 2);
        unit.itemWeapon.equip(unit, item, 1);
        unit.itemWeapon.level = 1;

		unit = base.setup(unit, level, idType);

		return unit;
	}
}
