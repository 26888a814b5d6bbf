/*
 * Configures the Lieutenant Shear enemy, a slow unit with FRONT_ADJACENT aggro, one move and one
 * attack per turn, and no guard mode. Its stats scale with the floor like the other units. It
 * equips an armor rune with stun immunity and two damage effects before base.setup runs.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitLieutenantShear : UnitSetup{

	public UnitLieutenantShear(){
		
	}
	
	public override Unit setup(Unit unit, int level, int idType){
		nbXPGive = 150;
		aggroType = AGGRO_TYPE.FRONT_ADJACENT;
		moveRange = 3;
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 1;
		attackMinRange = 0;
		attackMaxRange = 1;
		guardMod = false;
		vigilanceMod = false;
		opportunityMod = true;
		life = 15;
		strength = 2;
		if(Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Hard){
			life = 15;
			strength = 2;
		}
		
		dodge = 5;
		critical = 10;
		accuracy = 95;
		
		//depending on the floor level, units will have better stats
		dodge += Mathf.RoundToInt(WorldConfig.multiplierDodgePerDay * WorldFloorStore.GetInstance().floorCurrent);
		critical += Mathf.RoundToInt(WorldConfig.multiplierCriticalPerDay * WorldFloorStore.GetInstance().floorCurrent);
		accuracy += Mathf.RoundToInt(WorldConfig.multiplierAccuracyPerDay * WorldFloorStore.GetInstance().floorCurrent);
		
		Item itemUpgrade = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
		itemUpgrade.clearEffects();
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_STUN, 1);
		// This effect is added here with value 0, while UnitEvilDukeBossStep2 adds it with value
		// 1.
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.MAX_DAMAGE_IF_NOT_BACKSTAB, 0);
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.DAMAGE_BY_RANGE, 1);
		unit.itemArmor.equip(unit, itemUpgrade, 1);
		// The level is set after equip, so this value replaces whatever level equip leaves on the
		// slot.
		unit.itemArmor.level = 1;
		
		unit = base.setup(unit, level, idType);
		
		return unit;
	}
}
