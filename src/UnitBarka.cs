/*
 * Configures a boss enemy with 30 life, four action points and random target choice, whose dodge,
 * critical and accuracy grow with the current floor. Its armor rune carries armor plus immunity to
 * opportunity aggro and to stun. The armor amount rises from 3 to 4 on Hard difficulty.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitBarka : UnitSetup
{
	public UnitBarka()		
	{
		
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 200; 

		aggroType = UnitSetup.AGGRO_TYPE.FRONT_ADJACENT;

		IAChooseRandomTarget = true;

		moveRange = 1; 
		battlePAMax = 4;
		moveMaxUsePerTurn = 2;
		attackMaxUsePerTurn = 2;
		
		attackMinRange = 0;
		attackMaxRange = 1;

		guardMod = true;
		vigilanceMod = false;
		opportunityMod = true;
		
		orderTurn = 5;
		
		life = 30;
		strength = 3;

		int armor = 3;

		// On Hard only armor differs, since life and strength are reassigned the values they
		// already hold.
		if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Hard)
		{
			life = 30;
			strength = 3;
			armor = 4;
		}

		dodge = 5;
		critical = 10;
		accuracy = 95;

		// Each bonus is the per-day multiplier times floorCurrent, rounded: a multiplier of 0.4 on
		// floor 5 adds 2.
		dodge += Mathf.RoundToInt(WorldConfig.multiplierDodgePerDay * WorldFloorStore.GetInstance().floorCurrent);
		critical += Mathf.RoundToInt(WorldConfig.multiplierCriticalPerDay * WorldFloorStore.GetInstance().floorCurrent);
		accuracy += Mathf.RoundToInt(WorldConfig.multiplierAccuracyPerDay * WorldFloorStore.GetInstance().floorCurrent);


        Item item = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
        item.clearEffects();
        item.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, (float)armor);
        item.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_AGGRO_OPPORTUNITY, 1);
        item.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_STUN, 1);
        unit.itemArmor.equip(unit, item, 1);
        unit.itemArmor.level = 1;

		unit = base.setup(unit, level, idType);

		return unit;
	}
}
