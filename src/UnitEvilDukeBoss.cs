/*
 * Configures the Evil Duke boss: it sets its limits and base stats and scales dodge, critical and
 * accuracy by the current floor. It assigns the EVILDUKE_STEP2 skill as its passive and equips an
 * armor rune rebuilt with armor and stun-immunity effects, all before base.setup runs on the unit.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitEvilDukeBoss : UnitSetup{

	public UnitEvilDukeBoss(){
		
	}
	
	public override Unit setup(Unit unit, int level, int idType){
		nbXPGive = 300;

		aggroType = AGGRO_TYPE.ALL_WITHOUT_BACK;
		moveRange = 6;
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 3;
		attackMinRange = 0;
		attackMaxRange = 1;
		guardMod = true;
		vigilanceMod = false;
		opportunityMod = true;
		life = 50;
		strength = 2;
		dodge = 10;
		critical = 10;
		accuracy = 95;

		//depending on the floor level, units will have better stats
		dodge += Mathf.RoundToInt(WorldConfig.multiplierDodgePerDay * WorldFloorStore.GetInstance().floorCurrent);
		critical += Mathf.RoundToInt(WorldConfig.multiplierCriticalPerDay * WorldFloorStore.GetInstance().floorCurrent);
		accuracy += Mathf.RoundToInt(WorldConfig.multiplierAccuracyPerDay * WorldFloorStore.GetInstance().floorCurrent);

		// The passive is set on the unit directly, not through the skills list that the overrides
		// below fill.
		unit.skillPassive = SkillLibrary.get(SkillLibrary.SKILL.EVILDUKE_STEP2);
		
		//Unity : primitive have to be value type so re-equip item with updated item
		Item itemUpgrade = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
		itemUpgrade.clearEffects();
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 5);
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_STUN, 1);
		unit.itemArmor.equip(unit, itemUpgrade, 1);
		unit.itemArmor.level = 1;
		
		// Every field and both item changes are in place before this call, so base.setup runs with
		// the final values.
		unit = base.setup(unit, level, idType);

		return unit;
	}
	
	public override void addSkillForType(Unit unit){
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.EVILDUKE_ARMOR));
	}
	
	public override void addSkills(Unit unit){
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.EVILDUKE_ARMOR));
	}
}
