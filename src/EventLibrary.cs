/*
 * Holds prefab references for map buildings and NPC units, assigned in the Unity inspector, and
 * turns enum keys into those prefabs, portrait sprite names and event objects. Callers get the
 * scene's single instance through GetInstance and then call the instance lookups, while the static
 * createEvent and getBuildingPreferedPosition need no instance. getPrefabBuilding and getPrefabNPC
 * are plain switch lookups over the public GameObject fields. getNpc converts a BattleConfig unit
 * type into an NPC value that getPrefabNPC can resolve. createEvent builds the EventHouse subclass
 * for an EVT_ID and hands back the result of running choose and then init on it.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventLibrary : MonoBehaviour {
	
	/// <summary>
	/// Keys for getPrefabBuilding, which has a case for every value except NONE, ALL and
	/// RUIN_CHURCH; those three reach its default branch and get the neutral castle prefab. Several
	/// names map to region-prefixed fields that do not share their name, for example INN_DIRTYDOG
	/// to buTownTavern.
	/// </summary>
	public enum BUILDING {
		NONE,ALL,
		HEROHOUSE,CASTLE_BOSS,CASTLE_NEUTRAL,BLACKSMITH,BLACKSMITH_GRAVE,
		INN_PIG,INN_DIRTYDOG,INN_TRAVELER,INN_DEADEND,INN_TAVERN_GRAVE,
		HOUSE_PEASANT,HOUSE_CITY,HOUSE_MOUNTAIN,WATCHTOWER,ROUND_TOWER,
		OUTPOST,CAVERN,SNOWY_CAVERN,CAVE,SLUM,DESTROYED_CHALET,BURNED_HOUSE,RUIN_CHURCH,
		WINDMILL,HIDDEN_FOREST,MARKETPLACE,PRISON,FROZEN_LAKE,ABANDONED_MINE,CONVOY,OLD_CASTLE,
		MONOLITH,MONOLITH_DARK,MONOLITH_YELLOW,MONOLITH_WHITE,MONOLITH_RED,
		RIFT,ANTIQUE_SEWER,DRAGONSHRINE,TOMBOFFALLENHEROES,NECRO_RUINED_CHURCH,NECRO_CRYPT,NECRO_SWAMPS,NECRO_BARN,NECRO_HAUNTED_MANOR,NECRO_EPIC_EVIL_DEN,
		EXIT,
		START_VORTEX,EXIT_VORTEX
	};
	
	/// <summary>
	/// Public GameObject fields on a MonoBehaviour are serialized by Unity and set in the
	/// inspector; any left unassigned makes the matching lookup return null rather than failing
	/// here.
	/// </summary>
	public GameObject buSpecialStart;
	public GameObject buSpecialCastle;
	public GameObject buSpecialBoss;
	public GameObject buSpecialMonolith;
	public GameObject buSpecialMonolithDark;
	public GameObject buSpecialMonolithRed;
	public GameObject buSpecialMonolithYellow;
	public GameObject buSpecialMonolithWhite;
	public GameObject buCampaignHouse;
	public GameObject buCampaignMilitary;
	public GameObject buCampaignCavern;
	public GameObject buCampaignTavern;
	public GameObject buCampaignWindmill;
	public GameObject buCampaignHiddenForest;
	public GameObject buCampaignEpic;
	public GameObject buTownHouse;
	public GameObject buTownDestroyed;
	public GameObject buTownMilitary;
	public GameObject buTownTavern;
	public GameObject buTownMarketPlace;
	public GameObject buTownPrison;
	public GameObject buTownEpic;

	public GameObject buSnowHouse;
	public GameObject buSnowDestroyed;
	public GameObject buSnowCavern;
	public GameObject buSnowTavern;
	public GameObject buSnowAbandonedMine;
	public GameObject buSnowFrozenLake;
	public GameObject buSnowEpic;

	public GameObject buRuinMilitary;
	public GameObject buRuinCavern;
	public GameObject buRuinDestroyed;
	public GameObject buRuinTavern;
	public GameObject buRuinConvoy;
	public GameObject buRuinCastleDestroyed;
	public GameObject buRuinEpic;

	public GameObject buNecropolisTavern;
	public GameObject buNecropolisRuinedChurch;
	public GameObject buNecropolisCrypt;
	public GameObject buNecropolisSwamps;
	public GameObject buNecropolisBarn;
	public GameObject buNecropolisHauntedManor;
	public GameObject buNecropolisEpic;

	public GameObject buBlacksmith;
	public GameObject buBlacksmithGrave;

	public GameObject buExit;
	public GameObject buExitVortex;
	public GameObject buStartVortex;


	/// <summary>
	/// Keys for createEvent, which builds an event for every value except NONE and MICRO_EVENT;
	/// those two make it return null.
	/// </summary>
	public enum EVT_ID {
		NONE,
		TAVERN_GENERIC,
		
		CIVILIAN_GENERIC,
		
		CIVILIAN_WINDMILL,
		CIVILIAN_MARKETPLACE,
		CIVILIAN_SEARCH,
		
		MILITARY_GENERIC,
		MILITARY_PRISON,
		MILITARY_CONVOY,
		MILITARY_SEARCH,
		
		NATURE_GENERIC,
		NATURE_HIDDENFOREST,
		NATURE_FROZENLAKE,
		NATURE_SEARCH,
		
		RUIN_GENERIC,
		RUIN_MINE,
		RUIN_OLDCASTLE,
		RUIN_SEARCH,
		
		OCCULT_MONOLITH,
		
		EPIC_RIFT,
		EPIC_SEWER,
		EPIC_DRAGONSHRINE,
		EPIC_TOMBOFFALLENHEROES,
		
		BLACKSMITH,

		CASTLE,
		CASTLE_CAMPAIGN,
		CASTLE_TOWN,
		CASTLE_SNOW,
		CASTLE_RUIN,

		MICRO_EVENT,
		
		NECRO_RUINED_CHURCH,
		NECRO_CRYPT,
		NECRO_SWAMPS,
		NECRO_BARN,
		NECRO_HAUNTED_MANOR,
		NECRO_EPIC_EVIL_DEN
	};
	

	public enum EVENT_TYPE
	{
		BUILDING,
		ENEMY
	};
	
	/***************************** NPC **************************************/
	
	public enum NPC {
		/// <summary>
		/// NONE is the only NPC value with no case in getPrefabNPC, so it is the one key that
		/// always yields null there.
		/// </summary>
		NONE,
		// hero unit stuff
		SPEARMAN,PALADIN,ASSASSIN,ARCHER,CROSSBOWMAN,ALCHEMIST,STANDARDBEARER,SCOUT,WIZARD,DARKDRUID,
		// generic influence enemies
		GUARD_EASY,GUARD_MEDIUM,GUARD_HARD,WOLF_EASY,WOLF_MEDIUM,WOLF_HARD,BANDIT_EASY,BANDIT_MEDIUM,BANDIT_HARD,
		BEAR_EASY,BEAR_MEDIUM,BEAR_HARD,BARBARIAN_EASY,BARBARIAN_MEDIUM,BARBARIAN_HARD,PEASANT_EASY,PEASANT_HARD,PEASANT_ZOMBIE_EASY,PEASANT_ZOMBIE_HARD,SKELETON_EASY,SKELETON_HARD,
		// miniboss
		FINALBOSS,
		// marketplace npc
		BARKA , LIEUTNANTSHEAR ,LEADERTHIEF, LORDBARBARIAN ,LORDWOLF ,
		// special new minibosses
		BADMERCENERY , BLACKNIGHT , NEMESIS , KING_SKELETON , VAMPIRE , BANKER ,BOUNTYHUNTER , GYPSY ,JESTER , MENESTREL
	}
	
	public GameObject npcSpearMan;
	public GameObject npcPaladin;
	public GameObject npcAssassin;
	public GameObject npcArcher;
	public GameObject npcCrossBowman;
	public GameObject npcAlchemist;
	public GameObject npcStandardBearer;
	public GameObject npcScout;
	public GameObject npcWizard;
	public GameObject npcDarkDruid;
	/// <summary>
	/// These two prefabs are not returned by getPrefabNPC for any NPC value, so callers must read
	/// them from the fields directly.
	/// </summary>
	public GameObject heroPrefab;
	public GameObject heroMediumPrefab;
	public GameObject npcBadMercenary;
	public GameObject npcBanker;
	public GameObject npcBlackNight;
	public GameObject npcBountyHunter;
	public GameObject npcGypsy;
	public GameObject npcJester;
	public GameObject npcLeaderThief;
	public GameObject npcLordBarbarian;
	public GameObject npcLordWolf;
	public GameObject npcMenestrel;
	public GameObject npcNemesis;
	public GameObject npcGuardEasy;
	public GameObject npcGuardMedium;
	public GameObject npcGuardHard;
	public GameObject npcWolfEasy;
	public GameObject npcWolfMedium;
	public GameObject npcWolfHard;
	public GameObject npcBanditEasy;
	public GameObject npcBanditMedium;
	public GameObject npcBanditHard;
	public GameObject npcBarbarianEasy;
	public GameObject npcBarbarianMedium;
	public GameObject npcBarbarianHard;
	public GameObject npcBearEasy;
	public GameObject npcBearMedium;
	public GameObject npcBearHard;
	public GameObject npcPeasantEasy;
	public GameObject npcPeasantHard;
	public GameObject npcPeasantZombieEasy;
	public GameObject npcPeasantZombieHard;
	public GameObject npcSkeletonEasy;
	public GameObject npcSkeletonHard;
	public GameObject npcKingSkeleton;
	public GameObject npcVampire;
	public GameObject npcBarka;
	public GameObject npcLieutnantShear;
	public GameObject npcFinalBoss;
	
	public GameObject prefabSocleBatiment;
	public GameObject prefabSocleSelected;
	public GameObject prefabSocleSelectedNpc;
	
	/// <summary>
	/// NonSerialized keeps Unity from saving this or showing it in the inspector, so it starts at 0
	/// on every load regardless of scene data.
	/// </summary>
	[System.NonSerialized]
	public int idEvent = 0;
	
	/// <summary>
	/// FindGameObjectWithTag searches the loaded scene on every call, so callers in per-frame code
	/// should keep the result. If no active object carries the tag, the lookup returns null and the
	/// GetComponent call throws NullReferenceException. If the tag is not defined in the project,
	/// Unity throws UnityException.
	/// </summary>
	public static EventLibrary GetInstance()
	{
		return GameObject.FindGameObjectWithTag("EventLibrary").GetComponent<EventLibrary>();	
	}
	
	
	/// <summary>
	/// Resolves a BUILDING key to its prefab field. For example CAVE returns buRuinCavern, and NONE
	/// returns buSpecialCastle through the default branch. The result can still be null if the
	/// chosen field was never assigned.
	/// </summary>
	public GameObject getPrefabBuilding(BUILDING building)
	{
		GameObject ret = null;
		switch(building)
		{
		case BUILDING.HEROHOUSE : ret = buSpecialStart;break;
		case BUILDING.CASTLE_NEUTRAL : ret = buSpecialCastle;break;
		case BUILDING.CASTLE_BOSS : ret = buSpecialBoss;break;
		case BUILDING.BLACKSMITH : ret = buBlacksmith;break;
		case BUILDING.BLACKSMITH_GRAVE : ret = buBlacksmithGrave;break;
		// The five inns each map to one region's tavern prefab: PIG to Campaign, DIRTYDOG to Town,
		// TRAVELER to Snow, DEADEND to Ruin and TAVERN_GRAVE to Necropolis.
		case BUILDING.INN_PIG : ret = buCampaignTavern;break;
		case BUILDING.INN_DIRTYDOG : ret = buTownTavern;break;
		case BUILDING.INN_TRAVELER : ret = buSnowTavern;break;
		case BUILDING.INN_DEADEND : ret = buRuinTavern;break;
		case BUILDING.INN_TAVERN_GRAVE : ret = buNecropolisTavern;break;
		case BUILDING.HOUSE_PEASANT : ret = buCampaignHouse;break;
		case BUILDING.HOUSE_CITY : ret = buTownHouse;break;
		case BUILDING.HOUSE_MOUNTAIN : ret = buSnowHouse;break;		
		case BUILDING.WATCHTOWER : ret = buCampaignMilitary;break;
		case BUILDING.ROUND_TOWER : ret = buTownMilitary;break;
		case BUILDING.OUTPOST : ret = buRuinMilitary;break;
		case BUILDING.CAVERN : ret = buCampaignCavern;break;
		case BUILDING.SNOWY_CAVERN : ret = buSnowCavern;break;
		case BUILDING.CAVE : ret = buRuinCavern;break;
		case BUILDING.SLUM : ret = buTownDestroyed; break;
		case BUILDING.DESTROYED_CHALET : ret= buSnowDestroyed;break;
		case BUILDING.BURNED_HOUSE : ret = buRuinDestroyed;break;
		
		case BUILDING.WINDMILL : ret = buCampaignWindmill;break;
		case BUILDING.HIDDEN_FOREST : ret = buCampaignHiddenForest;break;
		case BUILDING.MARKETPLACE : ret = buTownMarketPlace;break;
		case BUILDING.PRISON : ret = buTownPrison;break;
		case BUILDING.OLD_CASTLE : ret = buRuinCastleDestroyed;break;
		case BUILDING.CONVOY : ret = buRuinConvoy;break;
		case BUILDING.ABANDONED_MINE : ret = buSnowAbandonedMine;break;
		case BUILDING.FROZEN_LAKE : ret = buSnowFrozenLake;break;
		
		// Each monolith colour has its own prefab. Only the key picks the variant.
		case BUILDING.MONOLITH : ret = buSpecialMonolith;break;
		case BUILDING.MONOLITH_DARK : ret = buSpecialMonolithDark;break;
		case BUILDING.MONOLITH_RED : ret = buSpecialMonolithRed;break;
		case BUILDING.MONOLITH_WHITE : ret = buSpecialMonolithWhite;break;
		case BUILDING.MONOLITH_YELLOW : ret = buSpecialMonolithYellow;break;
		
		case BUILDING.NECRO_RUINED_CHURCH : ret = buNecropolisRuinedChurch;break;
		case BUILDING.NECRO_CRYPT : ret = buNecropolisCrypt;break;
		case BUILDING.NECRO_SWAMPS : ret = buNecropolisSwamps;break;
		case BUILDING.NECRO_BARN : ret = buNecropolisBarn;break;
		case BUILDING.NECRO_HAUNTED_MANOR : ret = buNecropolisHauntedManor;break;
		
		// Each region's epic prefab backs one named epic site. For example TOMBOFFALLENHEROES uses
		// the Campaign epic and RIFT uses the Ruin epic.
		case BUILDING.TOMBOFFALLENHEROES : ret = buCampaignEpic;break;
		case BUILDING.ANTIQUE_SEWER : ret = buTownEpic;break;
		case BUILDING.DRAGONSHRINE : ret = buSnowEpic;break;
		case BUILDING.RIFT : ret = buRuinEpic;break;
		case BUILDING.NECRO_EPIC_EVIL_DEN : ret = buNecropolisEpic;break;
		
		case BUILDING.EXIT : ret = buExit;break;
		case BUILDING.EXIT_VORTEX : ret = buExitVortex;break;
		case BUILDING.START_VORTEX : ret = buStartVortex;break;
		// Catches NONE, ALL, RUIN_CHURCH and any value added to BUILDING later without a case, so
		// a missing mapping shows the neutral castle instead of returning null.
		default: ret = buSpecialCastle; break;
		}
		return ret;
	}
	
	/// <summary>
	/// Unlike getPrefabBuilding this switch has no default, so NONE, or any NPC value added later
	/// without a case, returns null. Callers must check the result before instantiating it.
	/// </summary>
	public GameObject getPrefabNPC(NPC npc)
	{
		GameObject ret = null;
		switch(npc)
		{
		case NPC.SPEARMAN : ret = npcSpearMan;break;
		case NPC.PALADIN : ret = npcPaladin;break;
		case NPC.ASSASSIN : ret = npcAssassin;break;
		case NPC.ARCHER : ret = npcArcher;break;
		case NPC.CROSSBOWMAN : ret = npcCrossBowman;break;
		case NPC.ALCHEMIST : ret = npcAlchemist;break;
		case NPC.STANDARDBEARER : ret = npcStandardBearer;break;
		case NPC.SCOUT : ret = npcScout;break;
		case NPC.WIZARD : ret = npcWizard;break;
		case NPC.DARKDRUID : ret = npcDarkDruid;break;


		// generic influence enemies
		case NPC.GUARD_EASY : ret = npcGuardEasy;break;
		case NPC.GUARD_MEDIUM : ret = npcGuardMedium;break;
		case NPC.GUARD_HARD : ret = npcGuardHard;break;
		case NPC.WOLF_EASY : ret = npcWolfEasy;break;
		case NPC.WOLF_MEDIUM : ret = npcWolfMedium;break;
		case NPC.WOLF_HARD : ret = npcWolfHard;break;
		case NPC.BANDIT_EASY : ret = npcBanditEasy;break;
		case NPC.BANDIT_MEDIUM : ret = npcBanditMedium;break;
		case NPC.BANDIT_HARD : ret = npcBanditHard;break;
		case NPC.BARBARIAN_EASY : ret = npcBarbarianEasy;break;
		case NPC.BARBARIAN_MEDIUM : ret = npcBarbarianMedium;break;
		case NPC.BARBARIAN_HARD : ret = npcBarbarianHard;break;
		case NPC.BEAR_EASY : ret = npcBearEasy;break;
		case NPC.BEAR_MEDIUM : ret = npcBearMedium;break;
		case NPC.BEAR_HARD : ret = npcBearHard;break;
		case NPC.PEASANT_EASY : ret = npcPeasantEasy;break;
		case NPC.PEASANT_HARD : ret = npcPeasantHard;break;
		case NPC.PEASANT_ZOMBIE_EASY:ret = npcPeasantZombieEasy;break;
		case NPC.PEASANT_ZOMBIE_HARD:ret = npcPeasantZombieHard;break;
		case NPC.SKELETON_EASY : ret = npcSkeletonEasy;break;
		case NPC.SKELETON_HARD : ret = npcSkeletonHard;break;

		case NPC.FINALBOSS : ret = npcFinalBoss;break;
			
		case NPC.BADMERCENERY:ret = npcBadMercenary;break;
		case NPC.BANKER:ret = npcBanker;break;
		case NPC.BARKA : ret = npcBarka; break;
		case NPC.BLACKNIGHT:ret = npcBlackNight;break;
		case NPC.BOUNTYHUNTER:ret = npcBountyHunter;break;
		case NPC.GYPSY:ret = npcGypsy;break;
		case NPC.JESTER:ret = npcJester;break;
		case NPC.LEADERTHIEF :ret = npcLeaderThief;break;
		case NPC.LIEUTNANTSHEAR : ret = npcLieutnantShear; break;
		case NPC.LORDBARBARIAN : ret = npcLordBarbarian;break;
		case NPC.LORDWOLF : ret = npcLordWolf;break;
		case NPC.MENESTREL:ret = npcMenestrel;break;
		case NPC.NEMESIS:ret = npcNemesis;break;
		case NPC.KING_SKELETON:ret = npcKingSkeleton;break;
		case NPC.VAMPIRE:ret = npcVampire;break;
		}
		return ret;
	}

	/// <summary>
	/// Only the ten hero unit types are mapped. Any other BattleConfig.UnitType falls through to
	/// the ALCHEMIST return below. For example Mage gives WIZARD, and a type with no case also
	/// gives ALCHEMIST, so the two cannot be told apart from the result.
	/// </summary>
	public NPC getNpc(BattleConfig.UnitType type)
	{
		switch(type)
		{
			case BattleConfig.UnitType.SpearMan: return NPC.SPEARMAN;
			case BattleConfig.UnitType.Paladin: return NPC.PALADIN;
			case BattleConfig.UnitType.Assassin: return NPC.ASSASSIN;
			case BattleConfig.UnitType.Archer: return NPC.ARCHER;
			case BattleConfig.UnitType.CrossBowMan: return NPC.CROSSBOWMAN;
			case BattleConfig.UnitType.Alchimiste: return NPC.ALCHEMIST;
			case BattleConfig.UnitType.StandardBearer: return NPC.STANDARDBEARER;
			case BattleConfig.UnitType.Scout: return NPC.SCOUT;
			case BattleConfig.UnitType.Mage: return NPC.WIZARD;
			case BattleConfig.UnitType.DarkDruid: return NPC.DARKDRUID;
		}
		return NPC.ALCHEMIST;
	}
	/// <summary>
	/// Static, so it needs no scene instance. OUTPOST is the only building placed on the TopLeft
	/// neighbour; every other value, including NONE, keeps TopRight.
	/// </summary>
	public static HexaTool.neighboorPos getBuildingPreferedPosition(BUILDING building)
	{
		HexaTool.neighboorPos ret = HexaTool.neighboorPos.TopRight;
		switch(building)
		{
		case BUILDING.OUTPOST : ret = HexaTool.neighboorPos.TopLeft;break;
		}
		return ret;
	}
	
	/// <summary>
	/// Returns a fixed sprite name, independent of which hero or unit is in play.
	/// </summary>
	public string getPlayerPortrait()
	{
		return "hero";
	}
	
	/// <summary>
	/// Builds a new four-entry list on each call, so valid indexes are 0 to 3. Any other value,
	/// including -1, makes the indexer throw ArgumentOutOfRangeException; this method has no random
	/// fallback, unlike getEnemyPortrait.
	/// </summary>
	public string getEventPortrait(int index)
	{
		List<string> list = new List<string>();
		list.Add("peasant");
		list.Add("jester");
		list.Add("archer");
		list.Add("hallebardier");
		return list[index];
	}
	/// <summary>
	/// Two fixed names, so an explicit index must be 0 or 1. Passing -1 lets RandomConfig.Range
	/// choose between 0 and list.Count, which is 2, and any other out-of-range index throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public string getEnemyPortrait(int index)
	{
		List<string> list = new List<string>();
		list.Add("enemy_archer");
		list.Add("enemy_hallebardier");
		return list[(index == -1) ? RandomConfig.Range(0,list.Count) : index];
	}
	/// <summary>
	/// Delegates to UnitUtils, so the sprite naming for units is kept there rather than in this
	/// class.
	/// </summary>
	public string getUnitPortrait(BattleConfig.UnitType type)
	{
		return UnitUtils.getSpritePortraitName(type);
	}

	/// <summary>
	/// Static factory: each handled EVT_ID creates one fresh event object per call, with no prefab
	/// or scene lookup. Several ids share a family naming scheme but map to distinct classes, for
	/// example RUIN_MINE to EventAbandonedMine and NECRO_EPIC_EVIL_DEN to EventEvilDen.
	/// </summary>
	public static EventHouse createEvent(EventLibrary.EVT_ID  eventID) 
	{
		EventHouse evt = null;
		switch(eventID) 
		{
		case EventLibrary.EVT_ID.CIVILIAN_GENERIC : evt = new EventCivilianGeneric();break;
		case EventLibrary.EVT_ID.MILITARY_GENERIC : evt = new EventMilitaryGeneric();break;
		case EventLibrary.EVT_ID.NATURE_GENERIC : evt = new EventNatureGeneric();break;
		case EventLibrary.EVT_ID.RUIN_GENERIC : evt = new EventRuinGeneric();break;
			
		case EventLibrary.EVT_ID.CIVILIAN_SEARCH : evt = new EventCivilianSearch();break;
		case EventLibrary.EVT_ID.MILITARY_SEARCH : evt = new EventMilitarySearch();break;
		case EventLibrary.EVT_ID.NATURE_SEARCH : evt = new EventNatureSearch();break;
		case EventLibrary.EVT_ID.RUIN_SEARCH : evt = new EventRuinSearch();break;
			
		case EventLibrary.EVT_ID.TAVERN_GENERIC : evt = new EventTavernGeneric();break;
		case EventLibrary.EVT_ID.CIVILIAN_WINDMILL : evt = new EventWindmill();break;
		case EventLibrary.EVT_ID.CIVILIAN_MARKETPLACE : evt = new EventMarketplace();break;
		case EventLibrary.EVT_ID.MILITARY_PRISON : evt = new EventPrison();break;
		case EventLibrary.EVT_ID.MILITARY_CONVOY : evt = new EventConvoy();break;
		case EventLibrary.EVT_ID.NATURE_HIDDENFOREST : evt = new EventHiddenForest();break;
		case EventLibrary.EVT_ID.NATURE_FROZENLAKE : evt = new EventFrozenLake();break;
		case EventLibrary.EVT_ID.RUIN_MINE : evt = new EventAbandonedMine();break;
		case EventLibrary.EVT_ID.RUIN_OLDCASTLE : evt = new EventOldCastle();break;
		case EventLibrary.EVT_ID.OCCULT_MONOLITH : evt = new EventMonolith();break;

		case EventLibrary.EVT_ID.CASTLE : evt = new EventCastle();break;
			
		case EventLibrary.EVT_ID.NECRO_RUINED_CHURCH : evt = new EventRuinedChurch();break;							
		case EventLibrary.EVT_ID.NECRO_CRYPT : evt = new EventCrypt();break;							
		case EventLibrary.EVT_ID.NECRO_SWAMPS : evt = new EventSwamps();break;							
		case EventLibrary.EVT_ID.NECRO_BARN : evt = new EventBarn();break;							
		case EventLibrary.EVT_ID.NECRO_HAUNTED_MANOR : evt = new EventHauntedManor();break;	

		case EventLibrary.EVT_ID.EPIC_TOMBOFFALLENHEROES : evt= new EventTombOfFallenHeroes();break;
		case EventLibrary.EVT_ID.EPIC_SEWER : evt= new EventAntiqueSewer();break;
		case EventLibrary.EVT_ID.EPIC_DRAGONSHRINE : evt= new EventDragonShrine();break;
		case EventLibrary.EVT_ID.EPIC_RIFT : evt= new EventRift();break;		
		case EventLibrary.EVT_ID.NECRO_EPIC_EVIL_DEN : evt= new EventEvilDen();break;		

		case EventLibrary.EVT_ID.BLACKSMITH : evt = new EventBlacksmithGeneric();break;
			
			
		case EventLibrary.EVT_ID.CASTLE_CAMPAIGN : evt= new EventCastleCampaign();break;
		case EventLibrary.EVT_ID.CASTLE_TOWN : evt= new EventCastleTown();break;
		case EventLibrary.EVT_ID.CASTLE_SNOW : evt= new EventCastleSnow();break;
		case EventLibrary.EVT_ID.CASTLE_RUIN : evt= new EventCastleRuin();break;
		}
		// NONE and MICRO_EVENT leave evt null. Returning here keeps choose from being called on
		// null.
		if(evt == null) return evt;
		// choose runs before init, and the object returned by choose, not necessarily evt itself,
		// is the one initialised and returned. If choose's result is not an EventHouse, the as
		// cast gives null and the init call throws NullReferenceException. If init's result is not
		// an EventHouse, this method returns null.
		return (evt.choose() as EventHouse).init() as EventHouse;
	}	
}
