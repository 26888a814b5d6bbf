/*
 * Singleton that applies computed fights and knockbacks and keeps the battle's traps and banners.
 * fight needs fight.damage already filled by calculDamages. Banners are notified of move steps,
 * move ends and unit deaths by forwarding each event to every registered banner. getTrap returns
 * the first trap on a tile, while getTrapsAtTile returns all of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class FightManager : Singleton<FightManager> {
	List<HexaTrap> traps = new List<HexaTrap>();
	List<HexaBanner> banners = new List<HexaBanner>();
	
	public void fight(Fight fight, System.Action callback = null){
		// After takeDamages completes, the optional callback runs first and the fight is reported
		// to StatsManager afterwards.
		fight.target.takeDamages(fight.damage, () => {
			if (callback != null) {
				callback();
			}
			StatsManager.commentFight(fight.character, fight.target,fight.damage);
		});
		
	}
	public void knockBack(KnockBack knockBack, System.Action callback = null) {
        // The end callback is attached before move, because move can finish at once when the path
        // is empty.
        knockBack.endCallback = callback;
		knockBack.move();
	}
	public void addTrap(HexaTrap trap) {
		traps.Add(trap);
	}
	public void deleteTrap(HexaTrap trap) {
		traps.Remove(trap);
	}
	public HexaTrap getTrap(Vector3 tile) {
		foreach (HexaTrap trap in traps) {
			if (trap.tileCoord == tile) {
				return trap;
			}
		}
		return null;
	}
	public void addBanner(HexaBanner banner) {
		// The banner is activated before it is listed, and on deletion it is unlisted before it is
		// deactivated.
		banner.addBanner();
		banners.Add(banner);
	}
	public void deleteBanner(HexaBanner banner) {
		banners.Remove(banner);
		banner.deleteBanner();
	}
	public void endMoveStep(HexaBattleUnit unit) {
		foreach (HexaBanner banner in banners) {
			banner.endMoveStep(unit);
		}
	}
	public void endMove(HexaBattleUnit unit) {
		foreach (HexaBanner banner in banners) {
			banner.endMove(unit);
		}
	}
	public void unitDead(HexaBattleUnit unit) {
		foreach (HexaBanner banner in banners) {
			banner.unitDead(unit);
		}
	}
	public List<HexaBanner> getBannersAtTile(Vector3 tile) {
		List<HexaBanner> result = new List<HexaBanner>();
		foreach (HexaBanner banner in banners) {
			if (banner.tileCoord == tile) {
				result.Add(banner);
			}
		}
		return result;
	}
	public List<HexaTrap> getTrapsAtTile(Vector3 tile) {
		List<HexaTrap> result = new List<HexaTrap>();
		foreach (HexaTrap trap in traps) {
			if (trap.tileCoord == tile) {
				result.Add(trap);
			}
		}
		return result;
	}
}
