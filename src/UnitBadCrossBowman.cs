/*
 * Builds the enemy crossbowman on top of the crossbowman setup, overwriting its stats with the
 * shared UnitBadMercenaryStat values after base setup, equipping an armor rune and leaving the
 * unit with no skills.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitBadCrossBowman : UnitCrossBowman
{
	public UnitBadCrossBowman () : base ()
	{
		this.mercenary = false;
	}
	
	override public Unit setup(Unit unit, int level, int idType){
		// Assigned before base.setup so the XP reward is set while base setup runs.
		this.nbXPGive = UnitBadMercenaryStat.nbXPGive;
		base.setup(unit, level, idType);				
		
		moveRange = UnitBadMercenaryStat.moveRange;
		battlePAMax = UnitBadMercenaryStat.battlePAMax;
		moveMaxUsePerTurn = UnitBadMercenaryStat.moveMaxUsePerTurn;
		attackMaxUsePerTurn = UnitBadMercenaryStat.attackMaxUsePerTurn;
		
		// The values were replaced after base setup, so the unit and its skills are updated by
		// hand.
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
				
		// Comes last so no skill from base setup survives.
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
