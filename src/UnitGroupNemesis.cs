/*
 * Builds a group that mirrors the player's army: each army unit of a listed type adds its Bad
 * counterpart to one archetype on the normal left-versus-right map, and then one entry is dropped
 * when more than one exists.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitGroupNemesis : UnitGroupHuman
{
	public UnitGroupNemesis () : base ()
	{
		UnitGroupArchetype unitGroup = null;		
		unitGroup = new UnitGroupArchetype();
		unitGroup.nbDayMin = 1;
		unitGroup.mapTypes.Add(BattleMap.TYPE.NORMAL_LEFT_VS_RIGHT);
		// The army is read when the group is constructed, so later army changes do not alter this
		// group.
		foreach (Unit unit in Army.GetInstance().units) {
			// Army unit types without a case add nothing.
			switch (unit.type) {
			case BattleConfig.UnitType.Hero:
				unitGroup.addUnitArchetype(BattleConfig.UnitType.BadHero, 1, 1);
				break;
				
			case BattleConfig.UnitType.Alchimiste:
				unitGroup.addUnitArchetype(BattleConfig.UnitType.BadAlchimiste, 1, 1);
				break;
				
			case BattleConfig.UnitType.Archer:
				unitGroup.addUnitArchetype(BattleConfig.UnitType.BadArcher, 1, 1);
				break;

			case BattleConfig.UnitType.Assassin:
				unitGroup.addUnitArchetype(BattleConfig.UnitType.BadAssassin, 1, 1);
				break;

			case BattleConfig.UnitType.CrossBowMan:
				unitGroup.addUnitArchetype(BattleConfig.UnitType.BadCrossBowMan, 1, 1);
				break;

			case BattleConfig.UnitType.Mage:
				unitGroup.addUnitArchetype(BattleConfig.UnitType.BadMage, 1, 1);
				break;

			case BattleConfig.UnitType.Paladin:
				unitGroup.addUnitArchetype(BattleConfig.UnitType.BadPaladin, 1, 1);
				break;

			case BattleConfig.UnitType.Scout:
				unitGroup.addUnitArchetype(BattleConfig.UnitType.BadScout, 1, 1);
				break;

			case BattleConfig.UnitType.SpearMan:
				unitGroup.addUnitArchetype(BattleConfig.UnitType.BadSpearMan, 1, 1);
				break;

			case BattleConfig.UnitType.StandardBearer:
				unitGroup.addUnitArchetype(BattleConfig.UnitType.BadStandardBearer, 1, 1);
				break;

			case BattleConfig.UnitType.DarkDruid:
				unitGroup.addUnitArchetype(BattleConfig.UnitType.BadDarkDruid, 1, 1);
				break;
			}
		}

		// Drops the last entry but never the only one; if each addUnitArchetype call appends one
		// entry, four matching army units leave three entries, and one leaves one.
		if (unitGroup.unitsArchetype.Count > 1) {
			unitGroup.unitsArchetype.RemoveAt(unitGroup.unitsArchetype.Count-1);
		}

		this.archetypes.Add(unitGroup);
	}
}
