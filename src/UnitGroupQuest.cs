/*
 * Defines fixed enemy groups for quests. Each constructor builds exactly one archetype with
 * nbDayMin 1, one map type and a hard-coded unit list, with no difficulty check. Most groups
 * derive from UnitGroupHuman, but UnitGroupQuestUnlockMalda derives from UnitGroup directly. Many
 * entries pass a negative fourth argument to addUnitArchetype, while EvilWarlock and
 * BadDarkDruidUnlock use the three-argument form.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupQuestAlchemist : UnitGroupHuman
{
	public UnitGroupQuestAlchemist()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
		// A Vampire, not an alchemist unit, is the only enemy here, passed 1,1 and -2.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.Vampire,1,1,-2);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestAssassinEnd1 : UnitGroupHuman
{
	public UnitGroupQuestAssassinEnd1()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
		// Same layout as the alchemist group, with a SkeletonArcher in place of the Vampire.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher,1,1,-2);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestAssassinEnd2 : UnitGroupHuman
{
	public UnitGroupQuestAssassinEnd2()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
		// Differs from UnitGroupQuestAssassinEnd1 only in the unit type, SkeletonSoldier instead
		// of SkeletonArcher.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier,1,1,-2);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestBowman : UnitGroupHuman
{
	public UnitGroupQuestBowman()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		// Mixes two undead types on a tiny map, each passed 1,1 and -2.
		newArchetype.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher,1,1,-2);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.PeasantZombie,1,1,-2);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestCrossbowman : UnitGroupHuman
{
	public UnitGroupQuestCrossbowman()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
		// The two entries carry different fourth arguments, -1 for the soldiers and -3 for the
		// archers, so each type keeps its own value.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier,2,2,-1);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.SkeletonArcher,3,3,-3);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestMage : UnitGroupHuman
{
	public UnitGroupQuestMage()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		// This is the only quest group on a HIGH_LEFT_VS_RIGHT map.
		newArchetype.mapTypes.Add(BattleMap.TYPE.HIGH_LEFT_VS_RIGHT);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.EvilWarlock,1,1);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.PeasantZombie,2,2,-4);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestMaldaStart1 : UnitGroupHuman
{
	public UnitGroupQuestMaldaStart1()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
		// Start1 and Start2 both use PeasantZombie with -3. Start1 passes 2,2 on a small map, and
		// Start2 passes 5,5 on a tiny one.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.PeasantZombie,2,2,-3);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestMaldaStart2 : UnitGroupHuman
{
	public UnitGroupQuestMaldaStart2()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.PeasantZombie,5,5,-3);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestPaladin : UnitGroupHuman
{
	public UnitGroupQuestPaladin()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
		// Passes 5,5,-1, the same fourth argument UnitGroupQuestCrossbowman gives its
		// SkeletonSoldier entry.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier,5,5,-1);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestScoutEnd : UnitGroupHuman
{
	public UnitGroupQuestScoutEnd()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
		// At 11,11 this is the largest entry in this file; it keeps the -1 used by the paladin and
		// spearman SkeletonSoldier entries.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier,11,11,-1);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestScoutStart : UnitGroupHuman
{
	public UnitGroupQuestScoutStart()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.SMALL_LEFT_VS_RIGHT);
		// Mirrors UnitGroupQuestMaldaStart1's zombie entry on the same small map, but with 1,1 and
		// -2 instead of 2,2 and -3.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.PeasantZombie,1,1,-2);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestSpearman : UnitGroupHuman
{
	public UnitGroupQuestSpearman()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		// Apart from UnitGroupQuestUnlockMalda, this is the only quest group using TINY_RANDOM.
		newArchetype.mapTypes.Add(BattleMap.TYPE.TINY_RANDOM);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.SkeletonSoldier,7,7,-1);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestStandardbearer : UnitGroupHuman
{
	public UnitGroupQuestStandardbearer()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.TINY_LEFT_VS_RIGHT);
		// Passes 6,6 with -3, the same fourth argument as the zombies in the Malda start groups.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.PeasantZombie,6,6,-3);
		this.archetypes.Add(newArchetype);
	}
}
/// <summary>
/// Derives from UnitGroup rather than UnitGroupHuman, so it does not inherit anything
/// UnitGroupHuman adds.
/// </summary>
[System.Serializable]
public class UnitGroupQuestUnlockMalda : UnitGroup
{
	public UnitGroupQuestUnlockMalda()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.TINY_RANDOM);
		// BadDarkDruidUnlock is a separate unit type from the BadDarkDruid that
		// UnitGroupBadMercenary maps DarkDruid to.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.BadDarkDruidUnlock,1,1);
		this.archetypes.Add(newArchetype);
	}
}
[System.Serializable]
public class UnitGroupQuestWizard : UnitGroupHuman
{
	public UnitGroupQuestWizard()
	{
		UnitGroupArchetype newArchetype;

		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.mapTypes.Add(BattleMap.TYPE.NORMAL_RANDOM);
		// Uses the same EvilWarlock as the mage group, but escorted by a ShieldSoldier and archers
		// on a NORMAL_RANDOM map. Only the archers pass a fourth argument, 1.
		newArchetype.addUnitArchetype(BattleConfig.UnitType.EvilWarlock,1,1);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.ShieldSoldier,1,1);
		newArchetype.addUnitArchetype(BattleConfig.UnitType.EnemyArcher,2,2,1);
		this.archetypes.Add(newArchetype);
	}
}
