/*
 * Configures a boss enemy with nbXPGive 120, front-adjacent aggro, 15 life, strength 1 and
 * battlePAMax 1, and equips a stun-immune rune armor before base.setup. Its setup never calls
 * addSkillForType, and both skill methods add the spawn skill.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UnitSkeletonKing : UnitSetup
{
	public UnitSkeletonKing()
	{
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 120;
		aggroType = UnitSetup.AGGRO_TYPE.FRONT_ADJACENT;
		moveRange = 3;
		battlePAMax = 1;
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
		life = 15;
		strength = 1;
		
		// Clearing the effects first leaves IMMUNE_STUN at 1.0 as the only effect this code gives
		// the level-1 armor.
		Item armor = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
		armor.clearEffects();
		armor.addEffect(ItemLibrary.ITEM_EFFECT.IMMUNE_STUN, 1.0f);
		unit.itemArmor.equip(unit, armor, 1);
		unit.itemArmor.level = 1;
		
		unit = base.setup(unit, level, idType);

		return unit;
	}
	
	public override void addSkillForType(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SKELETON_KING_SPAWN));
	}
	
	public override void addSkills(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.SKELETON_KING_SPAWN));
	}
}
