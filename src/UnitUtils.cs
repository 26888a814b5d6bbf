/*
 * Static lookups from a unit type to sprite names, localized names and biographies, English type
 * labels, a melee or range job, and a hover banner name. Every sprite getter except the unknown
 * one funnels into the three-argument getSpritePortraitName, which maps the type to a base string
 * and wraps it in a prefix and suffix. Each lookup has a default for types its switch does not
 * list: "assassin" for sprites, an empty string for text, Melee for jobs and the red banner. The
 * class derives from MonoBehaviour but holds only static methods.
 */
using System;
using UnityEngine;

public class UnitUtils : MonoBehaviour
{
	/// <summary>
	/// This fixed name is not built from a unit type, so no prefix or suffix applies.
	/// </summary>
	public static string getSpritePortraitNameUnKnown(){
		return "unknown";	
	}
	
	/// <summary>
	/// Example: Archer gives "badge_" + "bowman" = "badge_bowman".
	/// </summary>
	public static string getSpriteBadgeName(BattleConfig.UnitType type){
		return getSpritePortraitName(type, "badge_", string.Empty);	
	}
	
	/// <summary>
	/// Example: Wolf gives "portrait_wolf".
	/// </summary>
	public static string getSpriteQuestName(BattleConfig.UnitType type){
		return getSpritePortraitName(type, "portrait_", string.Empty);	
	}
	
	/// <summary>
	/// The four shield getters share the "shield-" prefix and differ only in suffix. For Archer
	/// they give "shield-bowman", "shield-bowman-locked", "shield-bowman-select" and
	/// "shield-bowman-grey".
	/// </summary>
	public static string getSpriteShieldName(BattleConfig.UnitType type){
		return getSpritePortraitName(type, "shield-", string.Empty);	
	}
	
	public static string getSpriteShieldNameLocked(BattleConfig.UnitType type){
		return getSpritePortraitName(type, "shield-", "-locked");	
	}
	
	public static string getSpriteShieldNameSelect(BattleConfig.UnitType type){
		return getSpritePortraitName(type, "shield-", "-select");	
	}
	
	public static string getSpriteShieldNameGrey(BattleConfig.UnitType type){
		return getSpritePortraitName(type, "shield-", "-grey");	
	}
	
	/// <summary>
	/// Example: Scout gives "ribbon_scout".
	/// </summary>
	public static string getSpriteRibbonName(BattleConfig.UnitType type){
		return getSpritePortraitName(type, "ribbon_", string.Empty);	
	}
	
	/// <summary>
	/// Example: Paladin gives "rest_paladin".
	/// </summary>
	public static string getSpriteRestName(BattleConfig.UnitType type){
		return getSpritePortraitName(type, "rest_", string.Empty);	
	}
	
	/// <summary>
	/// Returns the bare base name, the same string that getSpriteAnimationName returns.
	/// </summary>
	public static string getSpritePortraitName(BattleConfig.UnitType type){
		return getSpritePortraitName(type, string.Empty, string.Empty);	
	}
	
	public static string getSpriteAnimationName(BattleConfig.UnitType type){
		return getSpritePortraitName(type, string.Empty, string.Empty);	
	}
	
	/// <summary>
	/// Example: EnemyHallebardier gives "enemy_spearman" + "_stand_1" = "enemy_spearman_stand_1".
	/// </summary>
	public static string getHexaSpritePortraitName(BattleConfig.UnitType type){
		return getSpritePortraitName(type, string.Empty, "_stand_1");	
	}
	
	/// <summary>
	/// Example: Hero without the DLC flag gives "hero_stand_face_1".
	/// </summary>
	public static string getHexaSpriteName(BattleConfig.UnitType type){
		return getSpritePortraitName(type, string.Empty, "_stand_face_1");	
	}
	
	public static string getSpritePortraitName(BattleConfig.UnitType type, string prefix, string suffix){
		// Default base for any type the switch does not list, so such a type resolves to the
		// assassin sprite names.
		string typeString = "assassin";
		switch(type){
			// Player-side and Bad variants share one base name here, as they do for every paired
			// case below.
			case BattleConfig.UnitType.Hero :
			case BattleConfig.UnitType.BadHero :
				// The flag is read on each call, so the hero names switch as soon as it changes.
				if (Player.GetInstance().isHeroDLCActivated) 
					typeString = "hero-medium";
				else 
					typeString = "hero";				
			break;
			case BattleConfig.UnitType.Alchimiste :
			case BattleConfig.UnitType.BadAlchimiste :
				typeString = "alchemist";			
			break;
			case BattleConfig.UnitType.CrossBowMan :
			case BattleConfig.UnitType.BadCrossBowMan :
				typeString = "crossbowman";	
			break;
			case BattleConfig.UnitType.Archer :
			case BattleConfig.UnitType.BadArcher :
				typeString = "bowman";	
			break;
			case BattleConfig.UnitType.Assassin :
			case BattleConfig.UnitType.BadAssassin :
				typeString = "assassin";	
			break;
			case BattleConfig.UnitType.StandardBearer :
			case BattleConfig.UnitType.BadStandardBearer :
				typeString = "standardbearer";	
			break;
			case BattleConfig.UnitType.Scout :
			case BattleConfig.UnitType.BadScout :
				typeString = "scout";	
			break;
			case BattleConfig.UnitType.Paladin :
			case BattleConfig.UnitType.BadPaladin :
				typeString = "paladin";	
			break;
			case BattleConfig.UnitType.SpearMan :
            case BattleConfig.UnitType.BadSpearMan:
				typeString = "spearman";	
			break;
			case BattleConfig.UnitType.Mage :
			case BattleConfig.UnitType.BadMage :
				typeString = "wizard";	
			break;
			case BattleConfig.UnitType.DarkDruid :
            // All three druid types, including the unlock variant, share "dark_druid".
            case BattleConfig.UnitType.BadDarkDruid:
            case BattleConfig.UnitType.BadDarkDruidUnlock:
				typeString = "dark_druid";	
			break;
			case BattleConfig.UnitType.Wolf :
				typeString = "wolf";	
			break;
			case BattleConfig.UnitType.ChiefWolf :
				typeString = "chief_wolf";	
			break;
			case BattleConfig.UnitType.EnemyArcher :
				typeString = "enemy_bowman";	
			break;
			// EnemyHallebardier maps to "enemy_spearman", not to a halberd name.
			case BattleConfig.UnitType.EnemyHallebardier :
				typeString = "enemy_spearman";	
			break;
			case BattleConfig.UnitType.AxeBarbarian :
				typeString = "axe_barbarian";	
			break;
			case BattleConfig.UnitType.BearFemale :
				typeString = "bear_female";	
			break;
			case BattleConfig.UnitType.BearMale :
				typeString = "bear_male";	
			break;
			case BattleConfig.UnitType.Captain :
				typeString = "captain";	
			break;
			case BattleConfig.UnitType.CrossBowBandit :
				typeString = "crossbow_bandit";	
			break;
			case BattleConfig.UnitType.Dog :
				typeString = "dog";	
			break;
			case BattleConfig.UnitType.EvilDukeBoss :
				typeString = "evil_duke_boss";	
			break;
			case BattleConfig.UnitType.EvilDukeBossStep2 :
				typeString = "evil_duke_boss_step2";	
			break;
			case BattleConfig.UnitType.EvilWarlock :
				typeString = "evil_warlock";	
			break;
			case BattleConfig.UnitType.LeaderBarbarian :
				typeString = "leader_barbarian";	
			break;
			case BattleConfig.UnitType.ShieldBarbarian :
				typeString = "shield_barbarian";	
			break;
			case BattleConfig.UnitType.ShieldSoldier :
				typeString = "shield_soldier";	
			break;
			case BattleConfig.UnitType.ThiefBandit :
				typeString = "thief_bandit";	
			break;
			case BattleConfig.UnitType.ThiefBomb :
				typeString = "bomb_bandit";	
			break;
			// Base names are used as written, so mixed casing such as "darkPaladin",
			// "peasantZombie" and "skeletonKing" carries into every derived sprite name.
			case BattleConfig.UnitType.BlackKnight :
				typeString = "darkPaladin";	
			break;
			case BattleConfig.UnitType.LieutenantShear :
				typeString = "shear";	
			break;
			case BattleConfig.UnitType.Barka :
				typeString = "barka";	
			break;
			case BattleConfig.UnitType.LordWolf :
				typeString = "lord_wolf";	
			break;
			case BattleConfig.UnitType.LordBarbarian :
				typeString = "lord_barbarian";	
			break;
			case BattleConfig.UnitType.Peasant :
				typeString = "peasant";	
			break;
			case BattleConfig.UnitType.PeasantZombie :
				typeString = "peasantZombie";	
			break;
			case BattleConfig.UnitType.Rottweiller :
				typeString = "rottweiller";	
			break;
			case BattleConfig.UnitType.SkeletonSoldier :
				typeString = "skeletonSoldier";	
			break;
			case BattleConfig.UnitType.SkeletonArcher :
				typeString = "skeletonArcher";	
			break;
			case BattleConfig.UnitType.SkeletonKing :
				typeString = "skeletonKing";	
			break;
			case BattleConfig.UnitType.Vampire :
				typeString = "vampire";	
			break;
        }
		
		// Example: getSpriteShieldNameSelect(BadScout) gives "shield-" + "scout" + "-select" =
		// "shield-scout-select".
		return prefix+typeString+suffix;
	}
	
	/// <summary>
	/// Only the eleven player mercenary types listed have a localized name. Bad variants and enemy
	/// types return an empty string.
	/// </summary>
	public static string getUnitName(BattleConfig.UnitType type){
		string name = string.Empty;
		switch(type){
		// Each name is fetched from TextManager by key. The key word differs from the enum name
		// for Alchimiste, Archer and Mage (alchemist, bowman, wizard).
		case BattleConfig.UnitType.Hero : 
			name = TextManager.GetText("merc_hero_name");
			break;
		case BattleConfig.UnitType.Alchimiste :
			name = TextManager.GetText("merc_alchemist_name");
			break;
		case BattleConfig.UnitType.CrossBowMan :
			name = TextManager.GetText("merc_crossbowman_name");
			break;
		case BattleConfig.UnitType.Archer :
			name = TextManager.GetText("merc_bowman_name");
			break;
		case BattleConfig.UnitType.Assassin : 
			name =  TextManager.GetText("merc_assassin_name");
			break;
		case BattleConfig.UnitType.StandardBearer :
			name = TextManager.GetText("merc_standardbearer_name");
			break;
		case BattleConfig.UnitType.Scout :
			name = TextManager.GetText("merc_scout_name");
			break;
		case BattleConfig.UnitType.Paladin :
			name = TextManager.GetText("merc_paladin_name");
			break;
		case BattleConfig.UnitType.SpearMan :
			name = TextManager.GetText("merc_spearman_name");
			break;
		case BattleConfig.UnitType.Mage :
			name = TextManager.GetText("merc_wizard_name");
			break;
        case BattleConfig.UnitType.DarkDruid:
            name = TextManager.GetText("merc_darkdruid_name");
            break;
        }
        return name;
	}
	
	/// <summary>
	/// Covers the same eleven types as getUnitName and returns an empty string for any other type.
	/// </summary>
	public static string getUnitBiography(BattleConfig.UnitType type){
		string desc = string.Empty;
		switch(type){
		case BattleConfig.UnitType.Hero : 
			desc = TextManager.GetText("merc_hero_biography");
			break;
		case BattleConfig.UnitType.Alchimiste :
			desc = TextManager.GetText("merc_alchemist_biography");
			break;
		case BattleConfig.UnitType.CrossBowMan :
			desc = TextManager.GetText("merc_crosbowman_biography");
			break;
		case BattleConfig.UnitType.Archer :
			desc = TextManager.GetText("merc_bowman_biography");
			break;
		case BattleConfig.UnitType.Assassin : 
			desc =  TextManager.GetText("merc_assassin_biography");
			break;
		case BattleConfig.UnitType.StandardBearer :
			desc = TextManager.GetText("merc_standardbearer_biography");
			break;
		case BattleConfig.UnitType.Scout :
			desc = TextManager.GetText("merc_scout_biography");
			break;
		case BattleConfig.UnitType.Paladin :
			desc = TextManager.GetText("merc_paladin_biography");
			break;
		case BattleConfig.UnitType.SpearMan :
			desc = TextManager.GetText("merc_spearman_biography");
			break;
		case BattleConfig.UnitType.Mage :
			desc = TextManager.GetText("merc_wizard_biography");
			break;
        case BattleConfig.UnitType.DarkDruid:
            desc = TextManager.GetText("merc_darkdruid_biography");
            break;
        }
        return desc;
	}

	/// <summary>
	/// Returns fixed English labels, not localized text. Beyond the eleven mercenary types it also
	/// covers Wolf, ChiefWolf and the two enemy guard types, and gives an empty string otherwise.
	/// </summary>
	public static string getUnitType(BattleConfig.UnitType type){
		string name = string.Empty;
		switch(type){
		case BattleConfig.UnitType.Hero : 
			name = "Hero";
			break;
		case BattleConfig.UnitType.Alchimiste :
			name = "Alchemist";
			break;
		case BattleConfig.UnitType.CrossBowMan :
			name = "Crossbowman";
			break;
		case BattleConfig.UnitType.Archer :
			name = "Bowman";
			break;
		case BattleConfig.UnitType.Assassin : 
			name =  "Assassin";
			break;
		case BattleConfig.UnitType.StandardBearer :
			name = "Standard Bearer";
			break;
		case BattleConfig.UnitType.Scout :
			name = "Scout";
			break;
		case BattleConfig.UnitType.Paladin :
			name = "Paladin";
			break;
		case BattleConfig.UnitType.SpearMan :
			name = "Spearman";
			break;
		case BattleConfig.UnitType.Mage :
			name = "Wizard";
			break;
        case BattleConfig.UnitType.DarkDruid:
            name = "DarkDruid";
            break;
        case BattleConfig.UnitType.Wolf :
			name = "Wolf";
			break;
		case BattleConfig.UnitType.ChiefWolf :
			name = "Chief wolf";
			break;
		// The two enemy guard types are labelled by their weapon plus "Red Guard".
		case BattleConfig.UnitType.EnemyArcher :
			name = "Bowman Red Guard";
			break;
		case BattleConfig.UnitType.EnemyHallebardier :
			name = "Spearman Red Guard";
			break;
		}
		return name;
	}

	/// <summary>
	/// Types not listed, including every Bad and enemy type, fall through to Melee, the same value
	/// the explicit melee cases return.
	/// </summary>
	public static BattleConfig.UnitJob getJob(BattleConfig.UnitType type){
		switch(type){
			case BattleConfig.UnitType.Hero : 
				return BattleConfig.UnitJob.Melee;
			case BattleConfig.UnitType.Alchimiste :
				return BattleConfig.UnitJob.Range;
			case BattleConfig.UnitType.CrossBowMan :
				return BattleConfig.UnitJob.Range;
			case BattleConfig.UnitType.Archer :
				return BattleConfig.UnitJob.Range;
			case BattleConfig.UnitType.Assassin : 
				return BattleConfig.UnitJob.Melee;
			case BattleConfig.UnitType.StandardBearer :
				return BattleConfig.UnitJob.Melee;
			case BattleConfig.UnitType.Scout :
				return BattleConfig.UnitJob.Range;
			case BattleConfig.UnitType.Paladin :
				return BattleConfig.UnitJob.Melee;
			case BattleConfig.UnitType.SpearMan :
				return BattleConfig.UnitJob.Melee;
			case BattleConfig.UnitType.Mage :
				return BattleConfig.UnitJob.Range;
			case BattleConfig.UnitType.DarkDruid :
				return BattleConfig.UnitJob.Melee;
		}
		return BattleConfig.UnitJob.Melee;
	}
	
	/// <summary>
	/// Groups the eleven mercenary types into red, blue and purple banners. Any type not listed,
	/// including all Bad and enemy types, gets the red banner.
	/// </summary>
	public static string getHoverBanner(BattleConfig.UnitType type){
		switch(type){
		case BattleConfig.UnitType.Assassin :
		case BattleConfig.UnitType.Paladin :
		case BattleConfig.UnitType.SpearMan :
			return "banner-hover-red";
			
		case BattleConfig.UnitType.Hero :
		case BattleConfig.UnitType.Alchimiste :
		case BattleConfig.UnitType.CrossBowMan :
		case BattleConfig.UnitType.Archer :
			return "banner-hover-blue";
			
		case BattleConfig.UnitType.StandardBearer :
		case BattleConfig.UnitType.Scout :
		case BattleConfig.UnitType.Mage :
		case BattleConfig.UnitType.DarkDruid :
			return "banner-hover-purple";	
		}
		return "banner-hover-red";
	}
}
