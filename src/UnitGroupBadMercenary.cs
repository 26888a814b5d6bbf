/*
 * Builds an enemy group holding one archetype of a single unit. Each listed player unit type is
 * first converted to its Bad counterpart, and the parameterless constructor adds no archetype at
 * all.
 */
using UnityEngine;

[System.Serializable]
public class UnitGroupBadMercenary : UnitGroupHuman
{

	/// <summary>
	/// Adds nothing to archetypes, so the group holds only what the base constructor puts there.
	/// </summary>
	public UnitGroupBadMercenary()
	{
		
	}

	public UnitGroupBadMercenary(BattleConfig.UnitType unitType)
	{	
		// Only the local copy of the enum parameter is reassigned, so the caller's value is
		// untouched. A type not listed falls through unchanged; for example, passing BadMage keeps
		// BadMage.
		switch(unitType)
		{
			case BattleConfig.UnitType.SpearMan:
				unitType=BattleConfig.UnitType.BadSpearMan;
				break;
			case BattleConfig.UnitType.Paladin:
				unitType=BattleConfig.UnitType.BadPaladin;
				break;
			case BattleConfig.UnitType.Assassin:
				unitType=BattleConfig.UnitType.BadAssassin;
				break;	
			case BattleConfig.UnitType.Archer:
				unitType=BattleConfig.UnitType.BadArcher;
				break;
			case BattleConfig.UnitType.CrossBowMan:
				unitType=BattleConfig.UnitType.BadCrossBowMan;
				break;
			case BattleConfig.UnitType.Alchimiste:
				unitType=BattleConfig.UnitType.BadAlchimiste;
				break;	
			case BattleConfig.UnitType.StandardBearer:
				unitType=BattleConfig.UnitType.BadStandardBearer;
				break;
			case BattleConfig.UnitType.Scout:
				unitType=BattleConfig.UnitType.BadScout;
				break;
			case BattleConfig.UnitType.Mage:
				unitType=BattleConfig.UnitType.BadMage;
				break;
			case BattleConfig.UnitType.DarkDruid:
				unitType=BattleConfig.UnitType.BadDarkDruid;
				break;
		}
		
		// Unlike every other group in these files, no map type is added to this archetype.
		UnitGroupArchetype newArchetype;
		newArchetype=new UnitGroupArchetype();
		newArchetype.nbDayMin=1;
		newArchetype.addUnitArchetype(unitType,1,1);
		this.archetypes.Add(newArchetype);
	}
	
}
