/*
 * Configures a melee skeleton whose idType selects its stats and an armor amount, which is then
 * put on a stripped level 1 armor rune. Any idType not matched keeps 7 life, strength 2 and armor
 * 0.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitSkeletonSoldier : UnitSetup
{
	public UnitSkeletonSoldier()		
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

		guardMod = false;
		vigilanceMod = false;
		opportunityMod = true;

		dodge = 5;
		critical = 5;
		accuracy = 95;

		life = 7;
		strength = 2;
		
		// This local collects the chosen variant's armor value so a single rune can be built after
		// all the checks.
		int armor = 0;

		// Variants -5, -4 and -1 are weak versions with 50 accuracy and 5 XP. Variants -5 and -4
		// also move only 2, and only -5 gets 1 armor.
		if(idType == -5)
		{
			nbXPGive = 5; 
			critical = 0;
			accuracy = 50;
			life = 1;
			strength = 1;
			moveRange = 2;
			armor = 1;
		}
		if(idType == -4)
		{
			nbXPGive = 5; 
			critical = 0;
			accuracy = 50;
			life = 1;
			strength = 1;
			moveRange = 2;
			armor = 0;
		}
		if(idType == -2)
		{
			critical = 0;
			life = 12;
			strength = 1;
			armor = 0;
			
		}
		if(idType == -1)
		{
			nbXPGive = 5; 
			critical = 0;
			accuracy = 50;
			life = 2;
			strength = 1;
			armor = 0;
		}
		if(idType == 1)
		{
			life = 8;
			strength = 2;
			
			armor = 1;
		}
		if(idType == 2)
		{
			life = 12;
			strength = 2;
			armor = 1;
		}
		if(idType == 3)
		{
			life = 16;
			strength = 2;
			armor = 2;
        }


        // The rune is built after the checks, so its ADD_ARMOR value is whatever the matching
        // branch left in armor: 2 for variant 3, for example.
        Item item = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
        item.clearEffects();
        item.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, (float)armor);
        unit.itemArmor.equip(unit, item, 1);
        unit.itemArmor.level = 1;

		unit = base.setup(unit, level, idType);

		return unit;
	}
}
