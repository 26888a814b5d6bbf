/*
 * Configures a boss enemy with 40 life, moveRange 8, three action points and random target choice,
 * whose dodge, critical and accuracy rise with floorCurrent. Its armor rune gives 2 armor with
 * stun and opportunity-aggro immunity. Both skill hooks add the taunt skill.
 */
using UnityEngine;
using System;

[System.Serializable()]
public class UnitLordBarbarian : UnitSetup
{
	public UnitLordBarbarian()		
	{
		
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 300; 

		aggroType = UnitSetup.AGGRO_TYPE.FRONT_ADJACENT;

		IAChooseRandomTarget = true;

		moveRange = 8; 
		battlePAMax = 3;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 2;

		attackMinRange = 0;
		attackMaxRange = 1;

		guardMod = true;
		vigilanceMod = false;
		opportunityMod = true;

		life = 40;
		strength = 2;

		dodge = 10;
		critical = 10;
		accuracy = 95;

		// Floor scaling is added on top of the base values: a multiplier of 0.4 on floor 5 adds
		// RoundToInt(2.0) = 2.
		dodge += Mathf.RoundToInt(WorldConfig.multiplierDodgePerDay * WorldFloorStore.GetInstance().floorCurrent);
		critical += Mathf.RoundToInt(WorldConfig.multiplierCriticalPerDay * WorldFloorStore.GetInstance().floorCurrent);
		accuracy += Mathf.RoundToInt(WorldConfig.multiplierAccuracyPerDay * WorldFloorStore.GetInstance().floorCurrent);

        Item item = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
        item.clearEffects();
        item.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 2);
        item.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_STUN, 1);
        item.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_AGGRO_OPPORTUNITY, 1);
        unit.itemArmor.equip(unit, item, 1);
        unit.itemArmor.level = 1;

		unit = base.setup(unit, level, idType);

		return unit;
	}

    /// <summary>
    /// Appends the same taunt skill as addSkills to unit.skills.
    /// </summary>
    public override void addSkillForType(Unit unit)
    {
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.LORD_BARBARIAN_TAUNT));
    }
    public override void addSkills(Unit unit)
    {
        unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.LORD_BARBARIAN_TAUNT));
    }
}
