/*
 * Configures a unit that, compared with UnitEvilDukeBoss, has 25 life instead of 50, strength 4
 * instead of 2, moveRange 8 and 3 action points, with dodge, critical and accuracy scaled by the
 * floor. nbXPGive is never assigned and no skill overrides are declared, so both come from
 * UnitSetup.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitEvilDukeBossStep2 : UnitSetup{

	public UnitEvilDukeBossStep2(){
		
	}
	
	public override Unit setup(Unit unit, int level, int idType){
		aggroType = AGGRO_TYPE.ALL_WITHOUT_BACK;
		moveRange = 8;
		battlePAMax = 3;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 2;
		attackMinRange = 0;
		attackMaxRange = 1;
		guardMod = true;
		vigilanceMod = false;
		opportunityMod = true;
		
		life = 25;
		strength = 4;
		dodge = 10;
		critical = 10;
		accuracy = 100;
		
		//depending on the floor level, units will have better stats
		dodge += Mathf.RoundToInt(WorldConfig.multiplierDodgePerDay * WorldFloorStore.GetInstance().floorCurrent);
		critical += Mathf.RoundToInt(WorldConfig.multiplierCriticalPerDay * WorldFloorStore.GetInstance().floorCurrent);
		accuracy += Mathf.RoundToInt(WorldConfig.multiplierAccuracyPerDay * WorldFloorStore.GetInstance().floorCurrent);
		
		//Unity : primitive have to be value type so re-equip item with updated item
		Item itemUpgrade = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
		itemUpgrade.clearEffects();
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 4);
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_STUN, 1);
		// Unlike the UnitEvilDukeBoss armor, this rune also carries MAX_DAMAGE_IF_NOT_BACKSTAB and
		// DAMAGE_BY_RANGE, each at value 1.
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.MAX_DAMAGE_IF_NOT_BACKSTAB, 1);
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.DAMAGE_BY_RANGE, 1);
		unit.itemArmor.equip(unit, itemUpgrade, 1);
		unit.itemArmor.level = 1;
		
		unit = base.setup(unit, level, idType);
		
		return unit;
	}
}
