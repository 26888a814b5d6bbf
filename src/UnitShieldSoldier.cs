/*
 * Configures a melee enemy with 16 life and aggro on all sides except the back. It equips an armor
 * rune worth 3 armor and a weapon rune that breaks armor by 2 before base.setup runs.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitShieldSoldier : UnitSetup
{
	public UnitShieldSoldier()		
	{
		
	}
	
	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 20; 
		
		aggroType = UnitSetup.AGGRO_TYPE.ALL_WITHOUT_BACK;
		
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

        Item item = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
        // Each rune's library effects are cleared first so only the values set here apply, and the
        // two items are fetched separately.
        item.clearEffects();
        item.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 3);
        unit.itemArmor.equip(unit, item, 1);
        unit.itemArmor.level = 1;

        Item item2 = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 1);
        item2.clearEffects();
        item2.addEffect(ItemLibrary.ITEM_EFFECT.BREAK_ARMOR, 2);
        unit.itemWeapon.equip(unit, item2, 1);
        unit.itemWeapon.level = 1;

		life = 16;
		strength = 2;

		unit = base.setup(unit, level, idType);
		
		return unit;
	}
}
