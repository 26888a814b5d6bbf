/*
 * Defines two enemy dark druids built on the dark druid setup. Both set XP before calling it, then
 * overwrite movement, action points and per-turn limits; the first takes its strength, life and an
 * armor rune from UnitBadMercenaryStat, while the unlock variant uses fixed small numbers and
 * equips nothing. Both end with an empty skill list.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitBadDarkDruid : UnitDarkDruid
{
	public UnitBadDarkDruid () : base ()
	{
		// Overrides the true that the UnitDarkDruid constructor sets, since the base constructor
		// runs first.
		mercenary = false;
	}
	
	override public Unit setup(Unit unit, int level, int idType){
		nbXPGive = UnitBadMercenaryStat.nbXPGive;

		// UnitDarkDruid.setup ends by calling addSkillForType, which dispatches to the empty
		// override below, so it adds no skill here; it also sets battlePAMax and moveRange, which
		// the next lines replace.
		base.setup(unit, level, idType);				
		
		moveRange = UnitBadMercenaryStat.moveRange;
		battlePAMax = UnitBadMercenaryStat.battlePAMax;
		moveMaxUsePerTurn = UnitBadMercenaryStat.moveMaxUsePerTurn;
		attackMaxUsePerTurn = UnitBadMercenaryStat.attackMaxUsePerTurn;
		
		unit.skillMove.range = moveRange;
		unit.battlePAMax = battlePAMax;
		unit.skillMove.nbMaxUseTurn = moveMaxUsePerTurn;
		unit.skillAttack.nbMaxUseTurn = attackMaxUsePerTurn;
		
		strength = unit.strength = UnitBadMercenaryStat.strength;
		
		life = unit.lifeMax = unit.lifeCurrent = UnitBadMercenaryStat.lifeMercenary;
		critical = UnitBadMercenaryStat.critical;
		dodge = UnitBadMercenaryStat.dodge;
		
		Item itemNew = null;		
		itemNew = ItemLibrary.get(ItemLibrary.ITEM.RUNE_ARMOR_LVL1, 1);
		itemNew.clearEffects();
		itemNew.addEffect(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, (float)UnitBadMercenaryStat.armorMercenary);
		unit.itemArmor.equip(unit, itemNew, 1);
		unit.itemArmor.level = 1;
		
		unit.skills.Clear();
		
		return unit;
	}
	
	override public void addSkillForType(Unit unit){
		//Skill none
	}
	
	override public void addSkills(Unit unit){
		//no skill for the moment
	}
}

[System.Serializable]
public class UnitBadDarkDruidUnlock : UnitDarkDruid
{
	public UnitBadDarkDruidUnlock () : base ()
	{
		mercenary = false;
	}
	
	override public Unit setup(Unit unit, int level, int idType){
		// Fixed reward of 40 instead of the shared mercenary value.
		nbXPGive = 40;
		base.setup(unit, level, idType);				
		
		moveRange = UnitBadMercenaryStat.moveRange;
		battlePAMax = UnitBadMercenaryStat.battlePAMax;
		moveMaxUsePerTurn = UnitBadMercenaryStat.moveMaxUsePerTurn;
		attackMaxUsePerTurn = UnitBadMercenaryStat.attackMaxUsePerTurn;
		
		unit.skillMove.range = moveRange;
		unit.battlePAMax = battlePAMax;
		unit.skillMove.nbMaxUseTurn = moveMaxUsePerTurn;
		unit.skillAttack.nbMaxUseTurn = attackMaxUsePerTurn;

		strength = unit.strength = 1;

		life = unit.lifeMax = unit.lifeCurrent = 10;
		critical = 0;
		dodge = 5;
		
		unit.skills.Clear();

		return unit;
	}
	
	override public void addSkillForType(Unit unit){
		//Skill none
	}
	
	override public void addSkills(Unit unit){
		//no skill for the moment
	}
}
