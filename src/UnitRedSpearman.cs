/*
 * Configures a melee enemy with a 1-armor rune and a knockback weapon rune. Life is set by idType:
 * 8 for variant 1, 12 for variant 2, otherwise 5.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitRedSpearman : UnitSetup
{
	public UnitRedSpearman()		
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

        // Each rune is a separate library item, stripped so that only the effect added here
        // remains.
        Item item = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
        item.clearEffects();
        item.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 1);
        unit.itemArmor.equip(unit, item, 1);
        unit.itemArmor.level = 1;

		life = 5;
		strength = 2;
		// Strength stays 2 in every variant; only life changes.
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


        Item item2 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 1);
        item2.clearEffects();
        item2.addEffect(ItemLibrary.ITEM_EFFECT.KNOCKBACK, 1);
        unit.itemWeapon.equip(unit, item2, 1);
        unit.itemWeapon.level = 1;
        

		unit = base.setup(unit, level, idType);

		return unit;
	}
}
