/*
 * Keeps the player's progress across games: which of three archetypes (idType 0, 1, 2, stored as
 * the A, B and C flags) of each mercenary type is unlocked, kill and item counters, per-type
 * MercenaryStats, Necropolis quest flags and hall-of-fame entries. Game events such as kills, item
 * and potion use, stat changes, end of battle and end of game are reported to the component. Each
 * event checks a threshold and calls unlockUnit, which sets a flag, calls savePersistant, queues a
 * notification and may grant ACH_THE_CONTENT. save and load go through a MetaGameIOS snapshot
 * written with BinaryFormatter, and GetInstance finds the component on the object tagged
 * "Persistant".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class MetaGame : MonoBehaviour
{
	/// <summary>
	/// Static unlock thresholds. The unlock methods compare counters and stats against them, and
	/// getUnlockTxt inserts them into the hint texts, so changing one changes both the rule and
	/// what the player is told.
	/// </summary>
	[DoNotSerialize]
	public static int killToUnlockArchtype2 = 30;
	[DoNotSerialize]
	public static int dodgeToUnlock = 50;
	[DoNotSerialize]
	public static int pvToUnlock = 13;
	[DoNotSerialize]
	public static int criticalToUnlock = 50;
	[DoNotSerialize]
	public static int strengthToUnlock = 10;
	[DoNotSerialize]
	public static int nbRezToUnlock = 2;
	[DoNotSerialize]
	public static int potionToUnlock = 4;

	/// <summary>
	/// The A, B and C flags map to idType 0, 1 and 2 in unlockUnit and unitIsUnlock. Hero, Spearman
	/// and Bowman start with archetype A set, so these types count as unlocked from the start.
	/// </summary>
	public bool hasHeroA = true , hasHeroB , hasHeroC;
	public bool hasSpearmanA = true, hasSpearmanB , hasSpearmanC;
	public bool hasPaladinA , hasPaladinB , hasPaladinC;
	public bool hasAssassinA , hasAssassinB , hasAssassinC;
	public bool hasBowmanA = true, hasBowmanB , hasBowmanC;
	public bool hasCrossbowmanA, hasCrossbowmanB , hasCrossbowmanC;
	public bool hasAlchemistA, hasAlchemistB , hasAlchemistC;
	public bool hasStandardBearerA, hasStandardBearerB , hasStandardBearerC;
	public bool hasScoutA, hasScoutB , hasScoutC;
	public bool hasMageA, hasMageB , hasMageC;

	/// <summary>
	/// DarkDruid has no default flag, so it stays locked until one of its archetypes is unlocked;
	/// endBattle is the shown path that unlocks its archetype 2.
	/// </summary>
	[OptionalField]
	public bool hasDarkDruidA , hasDarkDruidB, hasDarkDruidC;

	/// <summary>
	/// Counts SCROLL_REZ uses by the Alchimiste. newGame resets it, so nbRezToUnlock scrolls must
	/// be used within a single game.
	/// </summary>
	[OptionalField]
	public int nbRezAlchemist = 0;
	/// <summary>
	/// Counts the Mage's potions. newBattleTurn resets it, so potionToUnlock potions must be used
	/// between two such resets.
	/// </summary>
	[OptionalField]
	public int nbPotionMage = 0;

	[OptionalField]
	public bool hasEgg = false;
	[OptionalField]
	public int timeEgg = 0;
	[OptionalField]
	public bool hasHen = false;

	
	/// <summary>
	/// Per-type persistent level and XP. getMercenaryStats recreates any of these that is null, and
	/// resetXP replaces all of them.
	/// </summary>
	[OptionalField]
	public MercenaryStats heroStat = new MercenaryStats();
	[OptionalField]
	public MercenaryStats spearmanStat = new MercenaryStats();
	[OptionalField]
	public MercenaryStats paladinStat = new MercenaryStats();
	[OptionalField]
	public MercenaryStats assassinStat = new MercenaryStats();
	[OptionalField]
	public MercenaryStats bowmanStat = new MercenaryStats();
	[OptionalField]
	public MercenaryStats crossbownmanStat = new MercenaryStats();
	[OptionalField]
	public MercenaryStats alchemistStat = new MercenaryStats();
	[OptionalField]
	public MercenaryStats standardBearerStat = new MercenaryStats();
	[OptionalField]
	public MercenaryStats scoutStat = new MercenaryStats();
	[OptionalField]
	public MercenaryStats mageStat = new MercenaryStats();
	[OptionalField]
	public MercenaryStats darkDruidStat = new MercenaryStats();

	/**
	 * Contenu
	 */
	[OptionalField]
	public Dictionary<BattleConfig.UnitType, int> nbKillByType = new Dictionary<BattleConfig.UnitType, int>();
	/// <summary>
	/// Incremented once per newGame call.
	/// </summary>
	[OptionalField]
	public int nbGame = 0;

	/**
	 * HallOfFame
	 */
	[OptionalField]
	public List<GameStats> gameStats = new List<GameStats>();

	/**
	 * Event Necropolis
	 */
	[OptionalField]
	public bool ncpQuestHero;
	[OptionalField]
	public bool ncpQuestSpearman;
	[OptionalField]
	public bool ncpQuestPaladin;
	[OptionalField]
	public bool ncpQuestAssassin;
	[OptionalField]
	public bool ncpQuestBowman;
	[OptionalField]
	public bool ncpQuestCrossbowman;
	[OptionalField]
	public bool ncpQuestAlchemist;
	[OptionalField]
	public bool ncpQuestStandardbearer;
	[OptionalField]
	public bool ncpQuestScout;
	[OptionalField]
	public bool ncpQuestMage;
	[OptionalField]
	public bool ncpQuestDarkDruid;

	/// <summary>
	/// File.Create truncates any existing metagame.txt, so each save fully replaces the previous
	/// one.
	/// </summary>
	public void save()
	{
		// The component's data is copied into a MetaGameIOS object, and that object, not the
		// MonoBehaviour, is what gets serialized.
		MetaGameIOS datas = new MetaGameIOS (this);
		BinaryFormatter serializer = new BinaryFormatter();
		FileStream file = File.Create(Singleton<GameConfig>.Instance.getPersistantPath() + "/metagame.txt");
		serializer.Serialize(file, datas);
		file.Close();
		Debug.Log ("Save MetaGame");
	}

	/// <summary>
	/// FileMode.Open throws if metagame.txt does not exist, so callers must only load after a save
	/// has been made at that path.
	/// </summary>
	public void load()
	{
		BinaryFormatter serializer = new BinaryFormatter();
		FileStream file = File.Open(Singleton<GameConfig>.Instance.getPersistantPath() + "/metagame.txt", FileMode.Open);
		MetaGameIOS datas = (MetaGameIOS)serializer.Deserialize(file);
		file.Close();
		// The deserialized snapshot writes its values back into this component; until this line
		// runs, the component keeps its previous values.
		datas.load (this);
		Debug.Log ("Load MetaGame");
	}

	/// <summary>
	/// Searches the scene for the tagged object on every call, and every unlock query that goes
	/// through GetInstance pays that cost.
	/// </summary>
	public static MetaGame GetInstance()
	{
		return GameObject.FindGameObjectWithTag("Persistant").GetComponent<MetaGame>();
	}

	/// <summary>
	/// Resetting here means Mage potions only add up within one battle turn; for example, 3
	/// potions, a reset, then 3 more never reach potionToUnlock (4).
	/// </summary>
	public void newBattleTurn()
	{
		nbPotionMage = 0;
	}

	/// <summary>
	/// The Alchemist scroll count restarts each game, while nbGame keeps growing across games.
	/// </summary>
	public void newGame()
	{
		nbRezAlchemist = 0;
		nbGame++;
	}

	/// <summary>
	/// Unlocks DarkDruid archetype 2 when a DarkDruid is in the army and ends the battle with
	/// exactly 1 current life point; any other life value, or no DarkDruid, does nothing.
	/// </summary>
	public void endBattle()
	{
		Unit unitNecro = Army.GetInstance().getUnit(BattleConfig.UnitType.DarkDruid);
		if (unitNecro != null && unitNecro.lifeCurrent == 1) {
			if (!unitIsUnlock(BattleConfig.UnitType.DarkDruid, 2)) {
				unlockUnit (BattleConfig.UnitType.DarkDruid, 2);
			}
		}
	}

    /// <summary>
    /// The counter only advances while the type is unlocked and archetype 2 is still locked, so it
    /// stops at the threshold once the unlock happens.
    /// </summary>
    public void useBattlePotion(BattleConfig.UnitType type, ItemLibrary.ITEM itemId)
	{
		if (!unitIsUnlock(type))
		{
			return;
		}

		if (unitIsUnlock(type, 2))
		{
			return;
		}

		if (type == BattleConfig.UnitType.Mage)
		{
			// Only these five potion items count; any other item used by the Mage leaves
			// nbPotionMage unchanged.
			if (itemId == ItemLibrary.ITEM.POTION_HEAL || 
				itemId == ItemLibrary.ITEM.POTION_INVISIBILITY ||
				itemId == ItemLibrary.ITEM.POTION_PA ||
				itemId == ItemLibrary.ITEM.POTION_SPEED ||
				itemId == ItemLibrary.ITEM.POTION_STRENGTH)
			{
				nbPotionMage++;
				if (nbPotionMage>=potionToUnlock)
				{
                    unlockUnit(type, 2);
				}
			}
		}
    }

    /// <summary>
    /// Same guards as useBattlePotion. Only an Alchimiste using SCROLL_REZ advances the count, and
    /// the second scroll in a game (nbRezToUnlock = 2) unlocks archetype 2.
    /// </summary>
    public void useItem(BattleConfig.UnitType type, ItemLibrary.ITEM itemId)
	{
		if (!unitIsUnlock(type))
		{
			return;
		}

		if (unitIsUnlock(type, 2))
		{
			return;
		}

		if (type == BattleConfig.UnitType.Alchimiste && itemId == ItemLibrary.ITEM.SCROLL_REZ)
		{
			nbRezAlchemist++;
			Debug.Log("Rez : " + nbRezAlchemist);

			if (nbRezAlchemist>=nbRezToUnlock)
			{
                unlockUnit(type, 2);
			}
		}
    }

    /// <summary>
    /// Counts kills per type toward archetype 1 (the B flag) and stops counting once archetype 1 is
    /// unlocked.
    /// </summary>
    public void unitKillEnemy(BattleConfig.UnitType type)
	{
		if (!unitIsUnlock(type))
		{
			return;
		}

        if (unitIsUnlock(type, 1))
        {
            return;
        }

        // The first kill for a type creates its entry at 1; later kills increment it. With
        // killToUnlockArchtype2 = 30, the 30th kill unlocks archetype 1.
        if (nbKillByType.ContainsKey(type))
		{
			nbKillByType[type]++;
		}
		else
		{
			nbKillByType.Add(type, 1);
		}

		if (nbKillByType[type]>=killToUnlockArchtype2)
		{
            unlockUnit(type, 1);
		}
	}

	/// <summary>
	/// Checks each unit in the army against its type's archetype 2 condition. Archer, Alchimiste,
	/// Mage and DarkDruid have no condition here and are handled by endGame, useItem,
	/// useBattlePotion and endBattle.
	/// </summary>
	public void changeUnitStat()
	{
		foreach (Unit unit in Army.GetInstance().units)
		{
			if (!unitIsUnlock(unit.type))
			{
				continue;
			}

			if (unitIsUnlock(unit.type, 2))
			{
				continue;
			}

			// Dodge is the unit's base value plus its own modifier plus the global WorldTime
			// modifier; for example, 40 + 6 + 4 = 50 meets dodgeToUnlock.
			if (unit.type == BattleConfig.UnitType.Hero && unit.dodge + unit.getDodgeModifier() + WorldTime.GetInstance().getGlobalDodgeModifier() >= dodgeToUnlock)
			{
				unlockUnit(unit.type, 2);
			}

			// Requires a level 3 weapon with all three rune slots filled by non-EMPTY runes; the
			// null checks come before each id read.
			if (unit.type == BattleConfig.UnitType.SpearMan && unit.itemWeapon.level == 3 && unit.itemWeapon.rune1 != null && unit.itemWeapon.rune1.id != ItemLibrary.ITEM.EMPTY && unit.itemWeapon.rune2 != null && unit.itemWeapon.rune2.id != ItemLibrary.ITEM.EMPTY && unit.itemWeapon.rune3 != null && unit.itemWeapon.rune3.id != ItemLibrary.ITEM.EMPTY)
			{
				unlockUnit(unit.type, 2);

			}

			// Uses getInGameLifeMax, so the current in-game maximum life, not the base value, is
			// compared with pvToUnlock.
			if (unit.type == BattleConfig.UnitType.Paladin && unit.getInGameLifeMax() >= pvToUnlock)
			{
                unlockUnit(unit.type, 2);

			}

			if (unit.type == BattleConfig.UnitType.Assassin && unit.critical + unit.getCriticalModifier() + WorldTime.GetInstance().getGlobalCriticalModifier() >= criticalToUnlock)
			{
                unlockUnit(unit.type, 2);

			}

			if (unit.type == BattleConfig.UnitType.CrossBowMan && unit.strength + unit.getStrengthModifier()  + WorldTime.GetInstance().getGlobalStrengthModifier() >= strengthToUnlock)
			{
                unlockUnit(unit.type, 2);

			}

			if (unit.type == BattleConfig.UnitType.StandardBearer && unit.itemArmor.level == 3 && unit.itemArmor.rune1 != null && unit.itemArmor.rune1.id != ItemLibrary.ITEM.EMPTY && unit.itemArmor.rune2 != null && unit.itemArmor.rune2.id != ItemLibrary.ITEM.EMPTY && unit.itemArmor.rune3 != null && unit.itemArmor.rune3.id != ItemLibrary.ITEM.EMPTY)
			{
                unlockUnit(unit.type, 2);

			}

            // Scout archetype 2 needs unit level 10 or higher; this threshold is written inline
            // rather than as a static field.
            if (unit.type == BattleConfig.UnitType.Scout && unit.level >= 10)
            {
                unlockUnit(unit.type, 2);

            }
		}
	}

	/// <summary>
	/// Runs the end-of-game rewards: hard mode is flagged as unlocked, Archer archetype 2 is
	/// granted if an Archer is in the army, and achievements are checked against days, difficulty,
	/// campfire use and army size.
	/// </summary>
	public void endGame()
	{
		ProfileSettings.GetInstance().hardUnlocked = true;

		foreach(Unit unit in Army.GetInstance().units)
		{
			if (!unitIsUnlock(unit.type))
			{
				continue;
			}

			if (unitIsUnlock(unit.type, 2))
			{
				continue;
			}

			// An Archer only unlocks archetype 2 by being in the army when the game ends.
			if (unit.type == BattleConfig.UnitType.Archer)
			{
                unlockUnit(unit.type, 2);

			}
		}

		// Finishing on the limit day still counts, because the comparison is less-than-or-equal.
		if (WorldTime.GetInstance().nbDays<=WorldConfig.nbDaysToSaveTheKing)
		{
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_END");
		}

		// Normal grants only the victory achievement, Hard grants victory and difficulty, and any
		// other difficulty grants neither.
		if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
		{
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_VICTORY");
		}
		if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Hard)
		{
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_VICTORY");
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_DIFFICULTY");
		}
		
		if (Bag.GetInstance().hasUsedFirecamp==false)
		{
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_INSOMNIAC");
		}

		// Granted when 4 or fewer units remain in the army at the end.
		if (Army.GetInstance().units.Count<=4)
		{
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_FOUR_END");
		}
	}

	/// <summary>
	/// Only appends to the in-memory list; nothing is written to disk here.
	/// </summary>
	public void saveHallOfFame(GameStats.STATUS status)
	{
		GameStats gameStat = new GameStats(status);
		this.gameStats.Add(gameStat);
	}

	/// <summary>
	/// Does nothing when the archetype is already unlocked. Because unitIsUnlock returns true for
	/// an idType outside 0..2, for a type not in its switch, and whenever UNLOCK_MERCENARIES is
	/// set, those calls also change nothing and trigger no save or notification.
	/// </summary>
	public void unlockUnit(BattleConfig.UnitType type, int idType)
	{
		bool unlocked = unitIsUnlock(type, idType);

		if (unlocked==false)
		{
			switch (type)
			{
			case BattleConfig.UnitType.Hero:
				if (idType == 0) 
					hasHeroA = true;
				if (idType == 1) 
					hasHeroB = true;
				if (idType == 2) 
					hasHeroC = true;
				break;
			case BattleConfig.UnitType.SpearMan:
				if (idType == 0) 
					hasSpearmanA = true;
				if (idType == 1) 
					hasSpearmanB = true;
				if (idType == 2) 
					hasSpearmanC = true;
				break;
			case BattleConfig.UnitType.Paladin:
				if (idType == 0) 
					hasPaladinA = true;
				if (idType == 1) 
					hasPaladinB = true;
				if (idType == 2) 
					hasPaladinC = true;
				break;
			case BattleConfig.UnitType.Assassin:
				if (idType == 0) 
					hasAssassinA = true;
				if (idType == 1) 
					hasAssassinB = true;
				if (idType == 2) 
					hasAssassinC = true;
				break;
			case BattleConfig.UnitType.Archer:
				if (idType == 0) 
					hasBowmanA = true;
				if (idType == 1) 
					hasBowmanB = true;
				if (idType == 2) 
					hasBowmanC = true;
				break;
			case BattleConfig.UnitType.CrossBowMan:
				if (idType == 0) 
					hasCrossbowmanA = true;
				if (idType == 1) 
					hasCrossbowmanB = true;
				if (idType == 2) 
					hasCrossbowmanC = true;
				break;
			case BattleConfig.UnitType.Alchimiste:
				if (idType == 0) 
					hasAlchemistA = true;
				if (idType == 1) 
					hasAlchemistB = true;
				if (idType == 2) 
					hasAlchemistC = true;
				break;
			case BattleConfig.UnitType.StandardBearer:
				if (idType == 0) 
					hasStandardBearerA = true;
				if (idType == 1) 
					hasStandardBearerB = true;
				if (idType == 2) 
					hasStandardBearerC = true;
				break;
			case BattleConfig.UnitType.Scout:
				if (idType == 0) 
					hasScoutA = true;
				if (idType == 1) 
					hasScoutB = true;
				if (idType == 2) 
					hasScoutC = true;
				break;
			case BattleConfig.UnitType.Mage:
				if (idType == 0) 
					hasMageA = true;
				if (idType == 1) 
					hasMageB = true;
				if (idType == 2) 
					hasMageC = true;
				break;
			case BattleConfig.UnitType.DarkDruid:
				if (idType == 0) 
					hasDarkDruidA = true;
				if (idType == 1) 
					hasDarkDruidB = true;
				if (idType == 2) 
					hasDarkDruidC = true;
				break;
			}

			// The save runs once for each new unlock, right after the flag is set and before the
			// notification.
			Singleton<GameSave>.Instance.savePersistant();

			// Archetype 0 means the mercenary itself was unlocked; 1 and 2 use the archetype text.
			if (idType == 0)
			{
				UINotificationUnlock.add(type, StringUtils.Format(TextManager.GetText("unlock_mercenary"), UnitUtils.getUnitName(type)), 15f);
			}
			else
			{
				UINotificationUnlock.add(type, StringUtils.Format(TextManager.GetText("unlock_mercenary_archetype"), UnitUtils.getUnitName(type)), 15f);
			}

			// Checked after each new unlock. The ten listed types, which exclude DarkDruid, must
			// each have at least one archetype unlocked.
			if (unitIsUnlock(BattleConfig.UnitType.Hero) && 
            unitIsUnlock(BattleConfig.UnitType.SpearMan) && 
            unitIsUnlock(BattleConfig.UnitType.Paladin) &&
            unitIsUnlock(BattleConfig.UnitType.Assassin) && 
            unitIsUnlock(BattleConfig.UnitType.Archer) &&
            unitIsUnlock(BattleConfig.UnitType.CrossBowMan) &&
            unitIsUnlock(BattleConfig.UnitType.Alchimiste) &&
            unitIsUnlock(BattleConfig.UnitType.StandardBearer) &&
            unitIsUnlock(BattleConfig.UnitType.Scout) &&
            unitIsUnlock(BattleConfig.UnitType.Mage))
            {
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_CONTENT");
		    }
		}
	}

	/// <summary>
	/// True if any of the three archetypes is unlocked. For example, a fresh profile gives true for
	/// Hero (A is set) and false for Paladin.
	/// </summary>
	public bool unitIsUnlock(BattleConfig.UnitType type)
	{
		if (GameConfig.UNLOCK_MERCENARIES)
		{
			return true;
		}

		// These checks go through GetInstance, so they read the component on the tagged object
		// rather than necessarily this instance.
		if (GetInstance().unitIsUnlock(type, 0) || GetInstance().unitIsUnlock(type, 1) || GetInstance().unitIsUnlock(type, 2))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// The A, B and C flags are read as idType 0, 1 and 2. UNLOCK_MERCENARIES overrides everything
	/// and returns true.
	/// </summary>
	public bool unitIsUnlock(BattleConfig.UnitType type, int idType)
	{
		if (GameConfig.UNLOCK_MERCENARIES)
		{
			return true;
		}

		switch (type)
		{
		case BattleConfig.UnitType.Hero:
			if (idType == 0)
				return hasHeroA;
			if (idType == 1)
				return hasHeroB;
			if (idType == 2)
				return hasHeroC;
			break;
		case BattleConfig.UnitType.SpearMan:
			if (idType == 0)
				return hasSpearmanA;
			if (idType == 1)
				return hasSpearmanB;
			if (idType == 2)
				return hasSpearmanC;
			break;
		case BattleConfig.UnitType.Paladin:
			if (idType == 0)
				return hasPaladinA;
			if (idType == 1)
				return hasPaladinB;
			if (idType == 2)
				return hasPaladinC;
			break;
		case BattleConfig.UnitType.Assassin:
			if (idType == 0)
				return hasAssassinA;
			if (idType == 1)
				return hasAssassinB;
			if (idType == 2)
				return hasAssassinC;
			break;
		case BattleConfig.UnitType.Archer:
			if (idType == 0)
				return hasBowmanA;
			if (idType == 1)
				return hasBowmanB;
			if (idType == 2)
				return hasBowmanC;
			break;
		case BattleConfig.UnitType.CrossBowMan:
			if (idType == 0)
				return hasCrossbowmanA;
			if (idType == 1)
				return hasCrossbowmanB;
			if (idType == 2)
				return hasCrossbowmanC;
			break;
		case BattleConfig.UnitType.Alchimiste:
			if (idType == 0)
				return hasAlchemistA;
			if (idType == 1)
				return hasAlchemistB;
			if (idType == 2)
				return hasAlchemistC;
			break;
		case BattleConfig.UnitType.StandardBearer:
			if (idType == 0)
				return hasStandardBearerA;
			if (idType == 1)
				return hasStandardBearerB;
			if (idType == 2)
				return hasStandardBearerC;
			break;
		case BattleConfig.UnitType.Scout:
			if (idType == 0)
				return hasScoutA;
			if (idType == 1)
				return hasScoutB;
			if (idType == 2)
				return hasScoutC;
			break;
		case BattleConfig.UnitType.Mage:
			if (idType == 0)
				return hasMageA;
			if (idType == 1)
				return hasMageB;
			if (idType == 2)
				return hasMageC;
			break;
		case BattleConfig.UnitType.DarkDruid:
			if (idType == 0)
				return hasDarkDruidA;
			if (idType == 1)
				return hasDarkDruidB;
			if (idType == 2)
				return hasDarkDruidC;
			break;
		}
		// Reached for a type outside the switch or an idType outside 0..2; for example, (Hero, 3)
		// returns true.
		return true;
	}

	/**
	 * NPC QUEST
	 */
	public void unlockNCPQuest(BattleConfig.UnitType type)
	{
		// An already completed quest returns early, so no repeat notification or save happens. A
		// type outside the switch reads as false here, so the notification and save below still
		// run for it.
		if (nCPQuestIsUnlock(type))
		{
			return;
		}

		switch (type)
		{
		case BattleConfig.UnitType.Hero:
			this.ncpQuestHero = true;
			break;
		case BattleConfig.UnitType.SpearMan:
			this.ncpQuestSpearman = true;
			break;
		case BattleConfig.UnitType.Paladin:
			this.ncpQuestPaladin = true;
			break;
		case BattleConfig.UnitType.Assassin:
			this.ncpQuestAssassin = true;
			break;
		case BattleConfig.UnitType.Archer:
			this.ncpQuestBowman = true;
			break;
		case BattleConfig.UnitType.CrossBowMan:
			this.ncpQuestCrossbowman = true;
			break;
		case BattleConfig.UnitType.Alchimiste:
			this.ncpQuestAlchemist = true;
			break;
		case BattleConfig.UnitType.StandardBearer:
			this.ncpQuestStandardbearer = true;
			break;
		case BattleConfig.UnitType.Scout:
			this.ncpQuestScout = true;
			break;
		case BattleConfig.UnitType.Mage:
			this.ncpQuestMage = true;
			break;
		case BattleConfig.UnitType.DarkDruid:
			this.ncpQuestDarkDruid = true;
			break;
		}

		UINotificationUnlock.add(type, StringUtils.Format(TextManager.GetText("event_necroplis_quest_completed"), UnitUtils.getUnitName(type)), 15f);

		Singleton<GameSave>.Instance.savePersistant();
	}

	/// <summary>
	/// Types outside the switch report false.
	/// </summary>
	public bool nCPQuestIsUnlock(BattleConfig.UnitType type)
	{
		switch (type)
		{
		case BattleConfig.UnitType.Hero:
			return this.ncpQuestHero;
		case BattleConfig.UnitType.SpearMan:
			return this.ncpQuestSpearman;
		case BattleConfig.UnitType.Paladin:
			return this.ncpQuestPaladin;
		case BattleConfig.UnitType.Assassin:
			return this.ncpQuestAssassin;
		case BattleConfig.UnitType.Archer:
			return this.ncpQuestBowman;
		case BattleConfig.UnitType.CrossBowMan:
			return this.ncpQuestCrossbowman;
		case BattleConfig.UnitType.Alchimiste:
			return this.ncpQuestAlchemist;
		case BattleConfig.UnitType.StandardBearer:
			return this.ncpQuestStandardbearer;
		case BattleConfig.UnitType.Scout:
			return this.ncpQuestScout;
		case BattleConfig.UnitType.Mage:
			return this.ncpQuestMage;
		case BattleConfig.UnitType.DarkDruid:
			return this.ncpQuestDarkDruid;
		}
		
		return false;
	}

	/// <summary>
	/// Hero's quest is not part of this check; only the ten listed types must be completed.
	/// </summary>
	public bool nPCQuestIsAllUnlocked()
	{
		if (this.nCPQuestIsUnlock(BattleConfig.UnitType.SpearMan) && 
            this.nCPQuestIsUnlock(BattleConfig.UnitType.Paladin) && 
            this.nCPQuestIsUnlock(BattleConfig.UnitType.Assassin) && 
            this.nCPQuestIsUnlock(BattleConfig.UnitType.Archer) && 
            this.nCPQuestIsUnlock(BattleConfig.UnitType.CrossBowMan) && 
            this.nCPQuestIsUnlock(BattleConfig.UnitType.Alchimiste) && 
            this.nCPQuestIsUnlock(BattleConfig.UnitType.StandardBearer) && 
            this.nCPQuestIsUnlock(BattleConfig.UnitType.Scout) && 
            this.nCPQuestIsUnlock(BattleConfig.UnitType.Mage) && 
            this.nCPQuestIsUnlock(BattleConfig.UnitType.DarkDruid))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Hero is never added. The order of the result follows these checks, and with
	/// UNLOCK_MERCENARIES set all ten types are returned.
	/// </summary>
	public List<BattleConfig.UnitType> getUnlockedUnits()
	{
		List<BattleConfig.UnitType> types = new List<BattleConfig.UnitType>();

		if (this.unitIsUnlock(BattleConfig.UnitType.SpearMan))
			types.Add(BattleConfig.UnitType.SpearMan);
		if (this.unitIsUnlock(BattleConfig.UnitType.Paladin))
			types.Add(BattleConfig.UnitType.Paladin);
		if (this.unitIsUnlock(BattleConfig.UnitType.Assassin))
			types.Add(BattleConfig.UnitType.Assassin);
		if (this.unitIsUnlock(BattleConfig.UnitType.Archer))
			types.Add(BattleConfig.UnitType.Archer);
		if (this.unitIsUnlock(BattleConfig.UnitType.CrossBowMan))
			types.Add(BattleConfig.UnitType.CrossBowMan);
		if (this.unitIsUnlock(BattleConfig.UnitType.Alchimiste))
			types.Add(BattleConfig.UnitType.Alchimiste);
		if (this.unitIsUnlock(BattleConfig.UnitType.StandardBearer))
			types.Add(BattleConfig.UnitType.StandardBearer);
		if (this.unitIsUnlock(BattleConfig.UnitType.Scout))
			types.Add(BattleConfig.UnitType.Scout);
		if (this.unitIsUnlock(BattleConfig.UnitType.Mage))
			types.Add(BattleConfig.UnitType.Mage);
		if (this.unitIsUnlock(BattleConfig.UnitType.DarkDruid))
			types.Add(BattleConfig.UnitType.DarkDruid);

		return types;
	}

	/// <summary>
	/// Returns the next locked type in a fixed priority order; Hero is never returned and None
	/// means everything is unlocked. Owning the Necropolis DLC puts DarkDruid first.
	/// </summary>
	public BattleConfig.UnitType getFirstLockedUnit()
	{
		if (Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis() && !this.unitIsUnlock(BattleConfig.UnitType.DarkDruid))
		{
			return BattleConfig.UnitType.DarkDruid;
		}

		if (!this.unitIsUnlock(BattleConfig.UnitType.SpearMan))
		{
			return BattleConfig.UnitType.SpearMan;
		}

		if (!this.unitIsUnlock(BattleConfig.UnitType.Archer))
		{
			return BattleConfig.UnitType.Archer;
		}

		if (!this.unitIsUnlock(BattleConfig.UnitType.Paladin))
		{
			return BattleConfig.UnitType.Paladin;
		}

		if (!this.unitIsUnlock(BattleConfig.UnitType.CrossBowMan))
		{
			return BattleConfig.UnitType.CrossBowMan;
		}

		if (!this.unitIsUnlock(BattleConfig.UnitType.StandardBearer))
		{
			return BattleConfig.UnitType.StandardBearer;
		}

		if (!this.unitIsUnlock(BattleConfig.UnitType.Scout))
		{
			return BattleConfig.UnitType.Scout;
		}

		if (!this.unitIsUnlock(BattleConfig.UnitType.Assassin))
		{
			return BattleConfig.UnitType.Assassin;
		}

		if (!this.unitIsUnlock(BattleConfig.UnitType.Alchimiste))
		{
			return BattleConfig.UnitType.Alchimiste;
		}

		if (!this.unitIsUnlock(BattleConfig.UnitType.Mage))
		{
			return BattleConfig.UnitType.Mage;
		}

		// canHaveDLCNecropolis always returns true, so without the DLC a locked DarkDruid is still
		// returned here, after every other type is unlocked.
		if (this.canHaveDLCNecropolis()  && !this.unitIsUnlock(BattleConfig.UnitType.DarkDruid))
		{
			return BattleConfig.UnitType.DarkDruid;
		}

		return BattleConfig.UnitType.None;
	}

	/// <summary>
	/// Lists the unlocked idTypes in ascending order; for example, a fresh Hero gives [0], and with
	/// UNLOCK_MERCENARIES set every type gives [0, 1, 2].
	/// </summary>
	public List<int> getAvailableIdTypes(BattleConfig.UnitType type)
	{
		List<int> availableIdTypes = new List<int>();
		if (GetInstance().unitIsUnlock(type, 0))
			availableIdTypes.Add(0);
		if (GetInstance().unitIsUnlock(type, 1))
			availableIdTypes.Add(1);
		if (GetInstance().unitIsUnlock(type, 2))
			availableIdTypes.Add(2);
		
		return availableIdTypes;
	}
	
	/// <summary>
	/// For a locked type, idType is ignored and a generic unlock hint is returned, or a missing-DLC
	/// text for DarkDruid without the Necropolis DLC.
	/// </summary>
	public string getUnlockTxt(BattleConfig.UnitType type, int idType)
	{
		string txt;
		if (GetInstance().unitIsUnlock(type) == false)
		{
			txt = TextManager.GetText("content_unlock_character");
			switch (type)
			{
			case BattleConfig.UnitType.DarkDruid:
				if (!Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis())
				{
					return String.Format(TextManager.GetText("event_malda_missing"), TextManager.GetText("dlc_necropolis_name"));
				}
				else
					return txt;
			}

			return txt;
		}
		else
		{
			// idType 1 shows kill progress; for example, 12 recorded kills give the formatted text
			// followed by " (12/30)", and a type with no entry shows 0.
			if (idType == 1)
			{
				int nbKill = 0;
				if (nbKillByType.ContainsKey(type))
				{
					nbKill = nbKillByType[type];
				}
				return StringUtils.Format(TextManager.GetText("content_unlock_archetype-2"), killToUnlockArchtype2) + " (" + nbKill + "/" + killToUnlockArchtype2 + ")";
			}
			// Any idType other than 1, including 0, falls through to the per-type archetype 2
			// hint; a type outside this switch gets an empty string.
			switch (type)
			{
			case BattleConfig.UnitType.Hero:
				return StringUtils.Format(TextManager.GetText("content_hero-3"), dodgeToUnlock);
			case BattleConfig.UnitType.SpearMan:
				return TextManager.GetText("content_spearman-3");
			case BattleConfig.UnitType.Paladin:
				return StringUtils.Format(TextManager.GetText("paladin-3"), pvToUnlock);
			case BattleConfig.UnitType.Assassin:
				return StringUtils.Format(TextManager.GetText("assassin-3"), criticalToUnlock);
			case BattleConfig.UnitType.Archer:
				return TextManager.GetText("bowman-3");
			case BattleConfig.UnitType.CrossBowMan:
				return StringUtils.Format(TextManager.GetText("crossbowman-3"), strengthToUnlock);
			case BattleConfig.UnitType.Alchimiste:
				return StringUtils.Format(TextManager.GetText("alchemist-3"), nbRezToUnlock);
			case BattleConfig.UnitType.StandardBearer:
				return TextManager.GetText("standardbearer-3");
			case BattleConfig.UnitType.Scout:
				return TextManager.GetText("scout-3");
			case BattleConfig.UnitType.Mage:
				return StringUtils.Format(TextManager.GetText("wizard-3"), potionToUnlock);
			case BattleConfig.UnitType.DarkDruid:
				return TextManager.GetText("darkdruid-3");
			}
		}
		return String.Empty;
	}

	/// <summary>
	/// Lazily recreates a null entry before returning it, so callers always get an object for the
	/// listed types.
	/// </summary>
	public MercenaryStats getMercenaryStats(BattleConfig.UnitType type)
	{
		switch (type)
		{
		case BattleConfig.UnitType.Hero:
			if (this.heroStat == null)
			{
				this.heroStat = new MercenaryStats();
			}
			return this.heroStat;
		case BattleConfig.UnitType.SpearMan:
			if (this.spearmanStat == null)
			{
				this.spearmanStat = new MercenaryStats();
			}
			return this.spearmanStat;
		case BattleConfig.UnitType.Paladin:
			if (this.paladinStat == null)
			{
				this.paladinStat = new MercenaryStats();
			}
			return this.paladinStat;
		case BattleConfig.UnitType.Assassin:
			if (this.assassinStat == null)
			{
				this.assassinStat = new MercenaryStats();
			}
			return this.assassinStat;
		case BattleConfig.UnitType.Archer:
			if (this.bowmanStat == null)
			{
				this.bowmanStat = new MercenaryStats();
			}
			return this.bowmanStat;
		case BattleConfig.UnitType.CrossBowMan:
			if (this.crossbownmanStat == null)
			{
				this.crossbownmanStat = new MercenaryStats();
			}
			return this.crossbownmanStat;
		case BattleConfig.UnitType.Alchimiste:
			if (this.alchemistStat == null)
			{
				this.alchemistStat = new MercenaryStats();
			}
			return this.alchemistStat;
		case BattleConfig.UnitType.StandardBearer:
			if (this.standardBearerStat == null)
			{
				this.standardBearerStat = new MercenaryStats();
			}
			return this.standardBearerStat;
		case BattleConfig.UnitType.Scout:
			if (this.scoutStat == null)
			{
				this.scoutStat = new MercenaryStats();
			}
			return this.scoutStat;
		case BattleConfig.UnitType.Mage:
			if (this.mageStat == null)
			{
				this.mageStat = new MercenaryStats();
			}
			return this.mageStat;
		case BattleConfig.UnitType.DarkDruid:
			if (this.darkDruidStat == null)
			{
				this.darkDruidStat = new MercenaryStats();
			}
			return this.darkDruidStat;
		}
		// A type outside the switch shares Hero's stats object, without the null check done above.
		return this.heroStat;
	}

	/// <summary>
	/// Reads through getMercenaryStats, so a null entry for a listed type is replaced before level
	/// is read.
	/// </summary>
	public int getMercenaryLevel(BattleConfig.UnitType type)
	{
		MercenaryStats stats = this.getMercenaryStats(type);
		return stats.level;
	}

	public int getMercenaryXP(BattleConfig.UnitType type)
	{
		MercenaryStats stats = this.getMercenaryStats(type);
		return stats.xp;
	}

	/// <summary>
	/// Only Normal difficulty records mercenary progress; other difficulties return before anything
	/// changes.
	/// </summary>
	public void setMercenearyXP(Unit unit)
	{
		if (Player.GetInstance().currentDifficulty != GameConfig.Difficulty.Normal)
		{
			return;
		}

		MercenaryStats stats = this.getMercenaryStats(unit.type);
		// On recupere le noveau niveau
		stats.level = unit.level;
		// XP is stored relative to the unit's current level. At or past the table size it is 0;
		// below level 2 it is the raw total; otherwise XPs[level-2].xp is subtracted, for example
		// level 3 with 130 XP and XPs[1].xp = 100 stores 30.
		if (unit.level >= unit.setup.XPs.Count)
		{
			// le mercenaire était deja au level maximum on le recupere avec aucune xp
			stats.xp = 0;
		}
		else if (unit.level - 2 < 0)
		{
			stats.xp = unit.XP;
		}
		else
		{
			// On recupere ses xp, mais ont doit tenir compte de ses level
			stats.xp = unit.XP - unit.setup.XPs[unit.level-2].xp;
		}

	}

	/// <summary>
	/// Without the Necropolis DLC the list is empty. Otherwise an item is offered for each type
	/// whose quest is done, that has a unit in the army, and whose special item is not already in
	/// the inventory.
	/// </summary>
	public List<ItemLibrary.ITEM> getItemSpeMercenary()
	{
		List<ItemLibrary.ITEM> items = new List<ItemLibrary.ITEM>();

		if (!Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis())
		{
			return items;
		}

		if (this.ncpQuestHero 
            && Army.GetInstance().getUnit(BattleConfig.UnitType.Hero) != null 
            && Bag.GetInventory().get(ItemLibrary.ITEM.SPE_HERO)==null)
		{
			items.Add(ItemLibrary.ITEM.SPE_HERO);
		}
		if (this.ncpQuestSpearman 
            && Army.GetInstance().getUnit(BattleConfig.UnitType.SpearMan) != null 
            && Bag.GetInventory().get(ItemLibrary.ITEM.SPE_SPEARMAN)==null)
		{
			items.Add(ItemLibrary.ITEM.SPE_SPEARMAN);
		}
		if (this.ncpQuestPaladin 
            && Army.GetInstance().getUnit(BattleConfig.UnitType.Paladin) != null 
            && Bag.GetInventory().get(ItemLibrary.ITEM.SPE_PALADIN)==null)
		{
			items.Add(ItemLibrary.ITEM.SPE_PALADIN);
		}
		if (this.ncpQuestAssassin 
            && Army.GetInstance().getUnit(BattleConfig.UnitType.Assassin) != null 
            && Bag.GetInventory().get(ItemLibrary.ITEM.SPE_ASSASSIN)==null)
		{
			items.Add(ItemLibrary.ITEM.SPE_ASSASSIN);
		}
		if (this.ncpQuestBowman 
            && Army.GetInstance().getUnit(BattleConfig.UnitType.Archer) != null 
            && Bag.GetInventory().get(ItemLibrary.ITEM.SPE_ARCHER)==null)
		{
			items.Add(ItemLibrary.ITEM.SPE_ARCHER);
		}
		if (this.ncpQuestCrossbowman 
            && Army.GetInstance().getUnit(BattleConfig.UnitType.CrossBowMan) != null 
            && Bag.GetInventory().get(ItemLibrary.ITEM.SPE_CROSSBOWMAN)==null)
		{
			items.Add(ItemLibrary.ITEM.SPE_CROSSBOWMAN);
		}
		if (this.ncpQuestAlchemist 
            && Army.GetInstance().getUnit(BattleConfig.UnitType.Alchimiste) != null 
            && Bag.GetInventory().get(ItemLibrary.ITEM.SPE_ALCHEMIST)==null)
		{
			items.Add(ItemLibrary.ITEM.SPE_ALCHEMIST);
		}
		if (this.ncpQuestStandardbearer 
            && Army.GetInstance().getUnit(BattleConfig.UnitType.StandardBearer) != null 
            && Bag.GetInventory().get(ItemLibrary.ITEM.SPE_STANDARDBEARER)==null)
		{
			items.Add(ItemLibrary.ITEM.SPE_STANDARDBEARER);
		}
		if (this.ncpQuestScout 
            && Army.GetInstance().getUnit(BattleConfig.UnitType.Scout) != null 
            && Bag.GetInventory().get(ItemLibrary.ITEM.SPE_SCOUT)==null)
		{
			items.Add(ItemLibrary.ITEM.SPE_SCOUT);
		}
		if (this.ncpQuestMage 
            && Army.GetInstance().getUnit(BattleConfig.UnitType.Mage) != null 
            && Bag.GetInventory().get(ItemLibrary.ITEM.SPE_MAGE)==null)
		{
			items.Add(ItemLibrary.ITEM.SPE_MAGE);
		}
		if (this.ncpQuestDarkDruid 
            && Army.GetInstance().getUnit(BattleConfig.UnitType.DarkDruid) != null 
            && Bag.GetInventory().get(ItemLibrary.ITEM.SPE_DARKDRUID)==null)
		{
			items.Add(ItemLibrary.ITEM.SPE_DARKDRUID);
		}
		
		// The collected list is passed through Shuffle before it is returned.
		items.Shuffle();

		return items;
	}

	/// <summary>
	/// Fresh objects are assigned, so any reference obtained earlier from getMercenaryStats still
	/// points to the old values.
	/// </summary>
	public void resetXP()
	{
		this.heroStat = new MercenaryStats();
		this.spearmanStat = new MercenaryStats();
		this.paladinStat = new MercenaryStats();
		this.assassinStat = new MercenaryStats();
		this.bowmanStat = new MercenaryStats();
		this.crossbownmanStat = new MercenaryStats();
		this.alchemistStat = new MercenaryStats();
		this.standardBearerStat = new MercenaryStats();
		this.scoutStat = new MercenaryStats();
		this.mageStat = new MercenaryStats();
		this.darkDruidStat = new MercenaryStats();
	}

	public bool hasDLCPreco()
	{
		return true;
	}

	/// <summary>
	/// Always returns true, which makes the DarkDruid check at the end of getFirstLockedUnit depend
	/// only on its unlock state.
	/// </summary>
	public  bool canHaveDLCNecropolis()
	{
		return true;
	}

}
