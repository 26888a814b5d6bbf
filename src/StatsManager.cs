/*
 * Reacts to a finished hit: a kill by a controlled team is counted for the attacker's type, and a
 * player unit killing a teammate unlocks an achievement.
 */
using UnityEngine;

public class StatsManager : Singleton<StatsManager> {

	public StatsManager() 
	{}

	public static void commentFight(HexaBattleUnit emitter, HexaBattleUnit target, Damage damage) {
		if (emitter.team.hasControl && target.isDead) {
			// achievements
			MetaGame.GetInstance().unitKillEnemy(emitter.type);
		}

		if (target.team == Singleton<UnitsManager>.Instance.playerTeam &&  
		    emitter.team == Singleton<UnitsManager>.Instance.playerTeam && target.isDead) {
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_ACCIDENT");
		}
		
	}
}
