/*
 * Configures a black knight enemy: it sets movement, action and attack limits and base combat
 * stats, and raises dodge, critical and accuracy by the current floor. It then equips a weapon
 * rune and an armor rune, each rebuilt with its own effects, and only after that hands the unit to
 * base.setup. Both skill overrides add the same armor skill.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitBlackKnight : UnitSetup{

	public UnitBlackKnight(){
		
	}
	
	public override Unit setup(Unit unit, int level, int idType){
		nbXPGive = 250;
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

		life = 50;
		strength = 2;
		dodge = 5;
		critical = 10;
		accuracy = 100;

		//depending on the floor level, units will have better stats
		dodge += Mathf.RoundToInt(WorldConfig.multiplierDodgePerDay * WorldFloorStore.GetInstance().floorCurrent);
		// Each bonus is the per-day multiplier times the floor number, rounded by
		// Mathf.RoundToInt. For example, a product of 2.5 rounds to 2 and 3.5 rounds to 4, because
		// halves go to the even integer.
		critical += Mathf.RoundToInt(WorldConfig.multiplierCriticalPerDay * WorldFloorStore.GetInstance().floorCurrent);
		accuracy += Mathf.RoundToInt(WorldConfig.multiplierAccuracyPerDay * WorldFloorStore.GetInstance().floorCurrent);

		//Unity : primitive have to be value type so re-equip item with updated item
		Item itemUpgrade = ItemLibrary.get(ItemLibrary.ITEM.RUNE_WEAPON_LVL1, 1);
		// Clearing first drops the rune's library effects, so only the effects added below apply.
		itemUpgrade.clearEffects();
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.BREAK_ARMOR, 2);
		unit.itemWeapon.equip(unit, itemUpgrade, 1);
		unit.itemWeapon.level = 1;
		
		itemUpgrade = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
		itemUpgrade.clearEffects();
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 4);
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_STUN, 1);
		itemUpgrade.addEffect(ItemLibrary.ITEM_EFFECT.REDUICE_DAMAGE, 1);
		unit.itemArmor.equip(unit, itemUpgrade, 1);
		unit.itemArmor.level = 1;

		unit = base.setup(unit, level, idType);

		return unit;
	}
	
	public override void addSkillForType(Unit unit){
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.DARK_PALADIN_ARMOR));
	}
	
	public override void addSkills(Unit unit){
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.DARK_PALADIN_ARMOR));
	}
}
