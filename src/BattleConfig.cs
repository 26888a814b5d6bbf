/*
 * Holds battle-wide enums and tuning values, and picks the BattleParams used for a fight on a hex
 * event. initBattle settles the tileset, taking it from the event itself or else from the current
 * floor type. It then asks getBattle for a matching registered battle, sets that battle's hEvent
 * and calls create before returning it. The registered list is filled once in the constructor with
 * a single BattleSample. getBattle returns the list's own instance after overwriting its tileset,
 * so successive battles reuse and reconfigure the same object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Access to the Battle parameters and engine
/// </summary>
public class BattleConfig : Singleton<BattleConfig>
{

	public enum TYPE{
		Fight
	}

	/// <summary>
	/// Numeric values follow declaration order, so a member inserted in the middle renumbers every
	/// member after it; appending keeps existing values.
	/// </summary>
	public enum UnitType{
		//HERO
		Hero,
		Alchimiste,
		CrossBowMan,
		Archer,
		Assassin,
		StandardBearer,
		Scout,
		Paladin,
		SpearMan,
		Mage,
		DarkDruid,

		BadHero,
		BadAlchimiste,
		BadCrossBowMan,
		BadArcher,
		BadAssassin,
		BadStandardBearer,
		BadScout,
		BadPaladin,
		BadSpearMan,
		BadMage,
		BadDarkDruid,
		BadDarkDruidUnlock,

		//QUEST
		BlackKnight,

		LordWolf,
		LordBarbarian,
		Wolf,
		ChiefWolf,
		BearFemale,
		BearMale,
		EnemyArcher,
		EnemyHallebardier,
		Captain,
		Dog,
		ShieldSoldier,
		AxeBarbarian,
		LeaderBarbarian,
		ShieldBarbarian,
		ThiefBomb,
		CrossBowBandit,
		ThiefBandit,
		EvilWarlock,
		LieutenantShear,
		Barka,
		EvilDukeBoss,
		EvilDukeBossStep2,
		Peasant,
		PeasantZombie,
		Rottweiller,
		SkeletonArcher,
		SkeletonSoldier,
		SkeletonKing,
		Vampire,
		None,
		Guard, Rogue,
	}

	/// <summary>
	/// CAC = 0, Range = 1, Both = 2
	/// </summary>
	public enum SpawnUnitType {
		CAC,
		Range,
		Both,
	}
	/// <summary>
	/// CAC = 0, Range = 1, Both = 2
	/// </summary>
	public enum AttackStatus {
		CAC,
		Range,
		Both
	}
	/// <summary>
	/// CAC = 1, Range = 2, Riposte = 3, Vigilance = 4, Guard = 5, Opportunity = 6, ConfuseMelee = 7, ConfuseRange = 8
	/// </summary>
	public enum AttackType {
		None,
		CAC,
		Range,
		Riposte,
		Vigilance,
		Guard,
		Opportunity,
		ConfuseMelee,
		ConfuseRange,
		NoRiposte,
		MeleeNoOpportunity,
		MeleeNoOpportunityNoRiposte,
		RangeNoOpportunity
	}
	/// <summary>
	/// Normal = 0, Life = 1, Armor = 2
	/// </summary>
	public enum DamageTarget {
		Normal,
		Life,
		Armor
	}
	/// <summary>
	/// Normal = 0, Dodge = 1, Miss = 2, Critical = 3
	/// </summary>
	public enum DamageType {
		Normal,
		Dodge,
		Miss,
		Critical,
		Bleeding,
		Poison,
		Rune
	}
	/// <summary>
	/// Melee = 0, Range = 1
	/// </summary>
	public enum UnitJob {
		Melee,
		Range,
	}

	public static Vector3 offsetBattle = new Vector3(45,26,0);
	/// <summary>
	/// Depth per layer, each 20 below the previous, from ground at 700 to dead units at 620, with
	/// colliders apart at 200. Keep their relative order when adding a layer.
	/// </summary>
	public static float zGround = 700;
	public static float zHexaBG = 680;
	public static float zSocle = 660;
	public static float zShadow = 640;
	public static float zDeadUnit = 620;
	public static float zCollider = 200;
	public static int nbTurnToFlee = 0;
	public static int XPBetweenLevels = 80;
	public static float percentAccuracyDecrease = 10f;
	public static float percentMinDamage = 50f;
	public static float criticalMultiplier = 1.5f;
	
	/// <summary>
	/// Offset per attack direction. Each entry points opposite to the same direction in
	/// straigthAnimationAttack; for example, Left is (1,0,0) here and (-1.75,0,0) there.
	/// </summary>
	public static Dictionary<HexaConfig.direction, Vector3> reculAnimationAttack = new Dictionary<HexaConfig.direction, Vector3>
	{
		{HexaConfig.direction.BottomLeft, new Vector3(0.85f,0.77f,0)},
		{HexaConfig.direction.BottomRight, new Vector3(-0.85f,0.77f,0)},
		{HexaConfig.direction.Left, new Vector3(1,0,0)},
		{HexaConfig.direction.TopLeft, new Vector3(0.85f,-0.77f,0)},
		{HexaConfig.direction.TopRight, new Vector3(-0.85f,-0.77f,0)},
		{HexaConfig.direction.Right, new Vector3(-1,0,0)}
	};
	public static Dictionary<HexaConfig.direction, Vector3> straigthAnimationAttack = new Dictionary<HexaConfig.direction, Vector3>
	{
		{HexaConfig.direction.BottomLeft, new Vector3(-0.97f,-1f,0)},
		{HexaConfig.direction.BottomRight, new Vector3(0.97f,-1f,0)},
		{HexaConfig.direction.Left, new Vector3(-1.75f,0,0)},
		{HexaConfig.direction.TopLeft, new Vector3(-0.97f,1f,0)},
		{HexaConfig.direction.TopRight, new Vector3(0.97f,1f,0)},
		{HexaConfig.direction.Right, new Vector3(1.75f,0,0)}
	};

	private List<BattleParams> battles = new List<BattleParams>();

	public BattleConfig()
	{
		battles.Add(new BattleSample());
	}


	/// <summary>
	/// An event's own battleTileset wins unless it is NONE. Only then does the tile's tileset
	/// become the starting choice, which the floor-type checks below may override, the later check
	/// winning. Castle also maps to RUIN_BATTLE, and floor types not checked keep the tile's
	/// tileset.
	/// </summary>
	public BattleParams initBattle(HexaEvent hEvent)
	{
		BattleParams battleParameters = null;
		Debug.LogWarning(hEvent.battleTileset);
		if (hEvent.battleTileset != TilesetLibrary.TILESET.NONE)
		{
			battleParameters = Singleton<BattleConfig>.Instance.getBattle(hEvent.battleTileset, hEvent.battleType);
		}
		else
		{
			TilesetLibrary.TILESET t = hEvent.getTile().tileset;
			if (WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Campaign)
				t = TilesetLibrary.TILESET.CAMPAIGN_BATTLE;

			if (WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Town)
				t = TilesetLibrary.TILESET.TOWN_BATTLE;

			if (WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Mountain)
				t = TilesetLibrary.TILESET.SNOW_BATTLE;

			if (WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Ruin)
				t = TilesetLibrary.TILESET.RUIN_BATTLE;

			if (WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Castle)
				t = TilesetLibrary.TILESET.RUIN_BATTLE;

			if (WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Necropolis)
				t = TilesetLibrary.TILESET.NECROPOLIS_BATTLE;

			battleParameters = Singleton<BattleConfig>.Instance.getBattle(t,hEvent.battleType);
		}
		battleParameters.hEvent = hEvent;
		battleParameters.create();

		return battleParameters;
	}

	/// <summary>
	/// Narrows candidates in three tiers. First come battles that accept this tileset (or set
	/// allTileset) and this type; failing that, any battle with this type; failing that, any
	/// registered battle. One candidate is drawn with RandomConfig.Range over the candidate count.
	/// Its tileset is then set to the requested one, even when it came from a looser tier.
	/// </summary>
	public BattleParams getBattle(TilesetLibrary.TILESET battleTileset,TYPE type)
	{
		BattleParams battleToReturn = null;

		List<BattleParams> sameTileset = new List<BattleParams>();
		foreach (var battle in battles)
		{
			if (battle.allTileset || battle.tilesets.Contains(battleTileset))
			{
				if (battle.types.Contains(type))
				{
					sameTileset.Add(battle);
				}
			}
		}
		if (sameTileset.Count == 0)
		{
			foreach (var battle in battles)
			{
				if (battle.types.Contains(type))
				{
					sameTileset.Add(battle);
				}
			}
		}

		if (sameTileset.Count == 0)
		{
			battleToReturn = battles[RandomConfig.Range(0,battles.Count)];
			battleToReturn.tileset = battleTileset;
			return battleToReturn;
		}
		battleToReturn = sameTileset[RandomConfig.Range(0,sameTileset.Count)];
		battleToReturn.tileset = battleTileset;
		return battleToReturn;
	}

	
}
