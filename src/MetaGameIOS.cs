/*
 * Serializable mirror of MetaGame's persistent progress: unlocked hero and unit variants, quest
 * flags, per-class stats, kill counts, egg and hen state, game count and finished-run history. The
 * constructor copies every value out of a MetaGame and load copies them back in the same order, so
 * the two methods must list the same fields. The kill dictionary is flattened into two parallel
 * lists for storage and rebuilt on load.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[System.Serializable]
public class MetaGameIOS {
	/// <summary>
	/// These initializers are overwritten by the constructor, which copies every flag from the
	/// MetaGame it receives.
	/// </summary>
	public bool hasHeroA = true;
	public bool hasHeroB;
	public bool hasHeroC;
	public bool hasSpearmanA = true;
	public bool hasSpearmanB;
	public bool hasSpearmanC;
	public bool hasPaladinA;
	public bool hasPaladinB;
	public bool hasPaladinC;
	public bool hasAssassinA;
	public bool hasAssassinB;
	public bool hasAssassinC;
	public bool hasBowmanA = true;
	public bool hasBowmanB;
	public bool hasBowmanC;
	public bool hasCrossbowmanA;
	public bool hasCrossbowmanB;
	public bool hasCrossbowmanC;
	public bool hasAlchemistA;
	public bool hasAlchemistB;
	public bool hasAlchemistC;
	public bool hasStandardBearerA;
	public bool hasStandardBearerB;
	public bool hasStandardBearerC;
	public bool hasScoutA;
	public bool hasScoutB;
	public bool hasScoutC;
	public bool hasMageA;
	public bool hasMageB;
	public bool hasMageC;
	public bool hasDarkDruidA;
	public bool hasDarkDruidB;
	public bool hasDarkDruidC;

	public int nbRezAlchemist;
	public int nbPotionMage;
	public bool hasEgg;
	public int timeEgg;
	public bool hasHen;
	/// <summary>
	/// Fields marked OptionalField may be absent from data written before they existed.
	/// BinaryFormatter then leaves them at false or 0, and load copies those defaults into
	/// MetaGame.
	/// </summary>
	[OptionalField]
	public int nbGame;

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

	public MercenaryStats heroStat = new MercenaryStats();
	public MercenaryStats spearmanStat = new MercenaryStats();
	public MercenaryStats paladinStat = new MercenaryStats();
	public MercenaryStats assassinStat = new MercenaryStats();
	public MercenaryStats bowmanStat = new MercenaryStats();
	public MercenaryStats crossbownmanStat = new MercenaryStats();
	public MercenaryStats alchemistStat = new MercenaryStats();
	public MercenaryStats standardBearerStat = new MercenaryStats();
	public MercenaryStats scoutStat = new MercenaryStats();
	public MercenaryStats mageStat = new MercenaryStats();
	public MercenaryStats darkDruidStat = new MercenaryStats();

	/// <summary>
	/// Parallel lists: entry i of nbKillType pairs with entry i of nbKill, so both must stay the
	/// same length and in the same order.
	/// </summary>
	public List<BattleConfig.UnitType> nbKillType = new List<BattleConfig.UnitType>();
	public List<int> nbKill = new List<int>();
	public List<GameStats> gameStats = new List<GameStats>();

	public MetaGameIOS ( MetaGame go ) {
		hasHeroA = go.hasHeroA;
		hasHeroB = go.hasHeroB;
		hasHeroC = go.hasHeroC;

		hasSpearmanA = go.hasSpearmanA;
		hasSpearmanB = go.hasSpearmanB;
		hasSpearmanC = go.hasSpearmanC;

		hasPaladinA = go.hasPaladinA;
		hasPaladinB = go.hasPaladinB;
		hasPaladinC = go.hasPaladinC;

		hasAssassinA = go.hasAssassinA;
		hasAssassinB = go.hasAssassinB;
		hasAssassinC = go.hasAssassinC;

		hasBowmanA = go.hasBowmanA;
		hasBowmanB = go.hasBowmanB;
		hasBowmanC = go.hasBowmanC;

		hasCrossbowmanA = go.hasCrossbowmanA;
		hasCrossbowmanB = go.hasCrossbowmanB;
		hasCrossbowmanC = go.hasCrossbowmanC;
		
		hasAlchemistA = go.hasAlchemistA;
		hasAlchemistB = go.hasAlchemistB;
		hasAlchemistC = go.hasAlchemistC;
		
		hasStandardBearerA = go.hasStandardBearerA;
		hasStandardBearerB = go.hasStandardBearerB;
		hasStandardBearerC = go.hasStandardBearerC;

		hasScoutA = go.hasScoutA;
		hasScoutB = go.hasScoutB;
		hasScoutC = go.hasScoutC;

		hasMageA = go.hasMageA;
		hasMageB = go.hasMageB;
		hasMageC = go.hasMageC;

		hasDarkDruidA = go.hasDarkDruidA;
		hasDarkDruidB = go.hasDarkDruidB;
		hasDarkDruidC = go.hasDarkDruidC;

		heroStat = go.heroStat;
		spearmanStat = go.spearmanStat;
		paladinStat = go.paladinStat;
		assassinStat = go.assassinStat;
		bowmanStat = go.bowmanStat;
		crossbownmanStat = go.crossbownmanStat;
		alchemistStat = go.alchemistStat;
		standardBearerStat = go.standardBearerStat;
		scoutStat = go.scoutStat;
		mageStat = go.mageStat;
		darkDruidStat = go.darkDruidStat;

		// The lists are rebuilt from the dictionary's enumeration, so a dictionary with three
		// types yields three entries in each list.
		nbKillType = new List<BattleConfig.UnitType>();
		nbKill = new List<int>();
		foreach(KeyValuePair<BattleConfig.UnitType, int>  entry in go.nbKillByType) {
			nbKillType.Add(entry.Key);
			nbKill.Add(entry.Value);
		}

		nbRezAlchemist = go.nbRezAlchemist;
		nbPotionMage = go.nbPotionMage;

		// The same List instance is stored, not a new list, so later changes made through MetaGame
		// show up here until serialization.
		gameStats = go.gameStats;
		
		hasEgg = go.hasEgg;
		timeEgg = go.timeEgg;
		hasHen = go.hasHen;

		nbGame = go.nbGame;

		ncpQuestHero = go.ncpQuestHero;
		ncpQuestSpearman = go.ncpQuestSpearman;
		ncpQuestPaladin = go.ncpQuestPaladin;
		ncpQuestAssassin = go.ncpQuestAssassin;
		ncpQuestBowman = go.ncpQuestBowman;
		ncpQuestCrossbowman = go.ncpQuestCrossbowman;
		ncpQuestAlchemist = go.ncpQuestAlchemist;
		ncpQuestStandardbearer = go.ncpQuestStandardbearer;
		ncpQuestScout = go.ncpQuestScout;
		ncpQuestMage = go.ncpQuestMage;
		ncpQuestDarkDruid = go.ncpQuestDarkDruid;
	}

	/// <summary>
	/// Copies every stored value back onto the given MetaGame, overwriting its current state.
	/// </summary>
	public void load( MetaGame go ) {
		go.hasHeroA = hasHeroA ;
		go.hasHeroB = hasHeroB ;
		go.hasHeroC = hasHeroC ;
		
		go.hasSpearmanA = hasSpearmanA ;
		go.hasSpearmanB = hasSpearmanB;
		go.hasSpearmanC = hasSpearmanC ;
		
		go.hasPaladinA = hasPaladinA ;
		go.hasPaladinB = hasPaladinB;
		go.hasPaladinC = hasPaladinC ;
		
		go.hasAssassinA = hasAssassinA;
		go.hasAssassinB = hasAssassinB ;
		go.hasAssassinC = hasAssassinC ;
		
		go.hasBowmanA = hasBowmanA ;
		go.hasBowmanB = hasBowmanB ;
		go.hasBowmanC = hasBowmanC;
		
		go.hasCrossbowmanA = hasCrossbowmanA ;
		go.hasCrossbowmanB = hasCrossbowmanB ;
		go.hasCrossbowmanC = hasCrossbowmanC ;

		go.hasAlchemistA = hasAlchemistA;
		go.hasAlchemistB = hasAlchemistB;
		go.hasAlchemistC = hasAlchemistC;

		go.hasStandardBearerA = hasStandardBearerA;
		go.hasStandardBearerB = hasStandardBearerB;
		go.hasStandardBearerC = hasStandardBearerC;

		go.hasScoutA = hasScoutA;
		go.hasScoutB = hasScoutB;
		go.hasScoutC = hasScoutC;

		go.hasMageA = hasMageA;
		go.hasMageB = hasMageB;
		go.hasMageC = hasMageC;

		go.hasDarkDruidA = hasDarkDruidA;
		go.hasDarkDruidB = hasDarkDruidB;
		go.hasDarkDruidC = hasDarkDruidC;

		go.heroStat = heroStat ;
		go.spearmanStat = spearmanStat ;
		go.paladinStat = paladinStat ;
		go.assassinStat = assassinStat ;
		go.bowmanStat = bowmanStat ;
		go.crossbownmanStat = crossbownmanStat;
		go.alchemistStat = alchemistStat;
		go.standardBearerStat = standardBearerStat;
		go.scoutStat = scoutStat;
		go.mageStat = mageStat;
		go.darkDruidStat = darkDruidStat;

		// A fresh dictionary replaces the old one, so kill types absent from the saved lists
		// disappear. A type listed twice makes Dictionary.Add throw.
		go.nbKillByType = new Dictionary<BattleConfig.UnitType, int>() ;
		for(int i = 0; i < nbKillType.Count; i++) {
			go.nbKillByType.Add(nbKillType[i], nbKill[i]);
		}

		go.nbRezAlchemist = nbRezAlchemist ;
		go.nbPotionMage = nbPotionMage ;
		
		// MetaGame receives this List instance directly.
		go.gameStats = gameStats;
		
		go.hasEgg = hasEgg ;
		go.timeEgg = timeEgg;
		go.hasHen = hasHen;

		go.nbGame = nbGame;

		go.ncpQuestHero = ncpQuestHero;
		go.ncpQuestSpearman = ncpQuestSpearman;
		go.ncpQuestPaladin = ncpQuestPaladin;
		go.ncpQuestAssassin = ncpQuestAssassin;
		go.ncpQuestBowman = ncpQuestBowman;
		go.ncpQuestCrossbowman = ncpQuestCrossbowman;
		go.ncpQuestAlchemist = ncpQuestAlchemist;
		go.ncpQuestStandardbearer = ncpQuestStandardbearer;
		go.ncpQuestScout = ncpQuestScout;
		go.ncpQuestMage = ncpQuestMage;
		go.ncpQuestDarkDruid = ncpQuestDarkDruid;
	}
}
