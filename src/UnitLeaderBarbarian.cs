/*
 * Configures a melee enemy with 20 life and accuracy 100. It then equips two stripped level 1
 * runes, an armor rune giving 2 armor and a weapon rune carrying a stun effect of 100, before
 * base.setup finalises the unit.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitLeaderBarbarian : UnitSetup
{
	public UnitLeaderBarbarian()		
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
		accuracy = 100;

		life = 20;
		strength = 2;

        Item item = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
        item.clearEffects();
        item.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 2);
        unit.itemArmor.equip(unit, item, 1);
        unit.itemArmor.level = 1;

        // A second item is fetched from the library so the armor and the weapon each get their own
        // effect list.
        Item item2 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 1);
        item2.clearEffects();
        item2.addEffect(ItemLibrary.ITEM_EFFECT.STUN, 100);
        unit.itemWeapon.equip(unit, item2, 1);
        unit.itemWeapon.level = 1;

		unit = base.setup(unit, level, idType);

		return unit;
	}
}
