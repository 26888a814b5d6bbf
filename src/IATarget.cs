/*
 * Scores a target for the AI's active unit. Armor costs 20 per point (armor 2 gives -40); without
 * armor, each missing life point adds 10 (5 missing gives +50). Range, an unarmored backstab,
 * being able to attack from the current tile and being aggroed each shift the score.
 */
using UnityEngine;

public class IATarget {
	public HexaBattleUnit activeUnit;
	public HexaBattleUnit target;
	public TileAreaNode nodeAttack;
	public float distance;
	public int priority;
	public bool attackable;
	public bool backStab;
	public void calculPriority() {
		int diffA = -20;
		int diffB = 10;
		int backStabDiff = 100;
		bool isRange = false;
		int attackDiff = 20;
		int aggroDiff = -200;
		// Range and position come from UnitsManager's active unit, while the aggro check uses the
		// activeUnit field.
		if (UnitsManager.Instance.activeUnit.skillAttack.isRange()) {
			isRange = true;
		}
		priority = 0;
		if (target.armorCurrent > 0) {
			priority += target.armorCurrent * diffA;
		} else {
			priority += (target.lifeMax - target.lifeCurrent)*diffB;
		}
		if (isRange) {
			priority += 20+(int)distance;
		}
		if (backStab&&target.armorCurrent==0) {
			priority += backStabDiff;
		}
		if (UnitsManager.Instance.activeUnit.tileCoord == nodeAttack.position &&
			UnitsManager.Instance.activeUnit.canAttack()) {
			priority+=attackDiff;
		}
		if (activeUnit.isAggroBy().Count != 0 ) {
			priority+=aggroDiff;
		}

	}
}
