/*
 * Drives the turns of units that the player doesn't control. BattleState changes come in through
 * setState, which either ends the turn or schedules iaFocus with Unity's Invoke. iaFocus tries the
 * unit's special skills first. Otherwise it rebuilds targetsAvailable, picks bestTargetAvailable,
 * and then moves, attacks or passes. Moves and attacks run as timed Invoke chains (show, use,
 * hide), so the shared fields destMove and bestTargetAvailable must hold their values until the
 * delayed calls fire. reset cancels every pending Invoke.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class IAManager : Singleton<IAManager> {
	
	/// <summary>
	/// Candidate attacks, rebuilt by calculTargetsAvailable on each focus. A target can appear
	/// several times, once per attack tile. determineBestTarget may cut the list down to its top
	/// entries.
	/// </summary>
	private List<IATarget> targetsAvailable;
	/// <summary>
	/// Stays null when no candidate exists. startAttack reads this field again after its delay.
	/// </summary>
	private IATarget bestTargetAvailable;
	/// <summary>
	/// Passes the destination from move to the delayed startMove, because Invoke can't pass
	/// arguments.
	/// </summary>
	private Vector3 destMove = Vector3.zero;

	
	
	
	public IAManager(){}
	
	
	
	
	/// <summary>
	/// CancelInvoke drops any queued iaFocus, startMove or startAttack call so that it can't act on
	/// a new battle.
	/// </summary>
	public void reset() {
		targetsAvailable = new List<IATarget> ();
		bestTargetAvailable = null;
		CancelInvoke ();
	}
	
	
	
	private void Awake() {
		targetsAvailable = new List<IATarget> ();
	}

	/// <summary>
	/// Returns false only when TurnManager reports that control is held, and the AI then ignores
	/// the state. Several of the checks below can fire for one call, since they aren't exclusive.
	/// </summary>
	public bool setState(BattleState.State state) {

		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;

		if (Singleton<TurnManager>.Instance.hasControl()) {
			return false;
		}

		// Forgets the previous unit's choices before the next unit is selected.
		if (state == BattleState.State.SelectUnit) {
			targetsAvailable.Clear ();
			bestTargetAvailable = null;
		}

		
		if (Singleton<BattleState>.Instance.unitIsFocus ()) {

			// A waiting group becomes Rush as soon as this unit is in the player's field of view.
			// Otherwise the unit ends its turn at once without acting.
			if (unit.team.getIABehaviour(unit.group) == Team.IABehaviour.WaitUntilTurnOrInFOV) {
				if (Singleton<UnitsManager>.Instance.isInFOVPlayer(unit.tileCoord)) {
					unit.team.setIABehaviour(unit.group, Team.IABehaviour.Rush);
				}
				if (unit.team.getIABehaviour(unit.group) == Team.IABehaviour.WaitUntilTurnOrInFOV) {
					endTurn();
					return true;
				}
			}

			
			// The delays only pace actions the player can watch. A unit outside the player's field
			// of view acts with a delay of 0.
			if (unit.firstFocus == true) {
				float delay = 0.5f;
				if (!Singleton<UnitsManager>.Instance.isInFOVPlayer(unit.tileCoord)) {
					delay = 0f;
				}
				Invoke("iaFocus", delay);
			}
			else {
				float delay = 0.1f;
				if (!Singleton<UnitsManager>.Instance.isInFOVPlayer(unit.tileCoord)) {
					delay = 0f;
				}
				Invoke("iaFocus", delay);
			}
		}

		// After an attack, the unit is focused again, so iaFocus runs again for any points it has
		// left.
		if (state == BattleState.State.UnitEndAttacking) {
			Invoke ("changeStateFocus", 0.1f);
		}

		// The unit turns to face the nearest enemy if there is one, and the state then advances
		// after 0.2 seconds.
		if (state == BattleState.State.ChooseDirection) {
			HexaBattleUnit enemeyNear = Singleton<UnitsManager>.Instance.getNearEnemy(unit);
			if (enemeyNear != null) {
				HexaConfig.direction dir = TileUtils.getDirection(unit.tileCoord, enemeyNear.tileCoord);
				unit.changeDirection(dir);
			}
			Singleton<BattleState>.Instance.changeState(BattleState.State.ChooseDirectionEnd, 0.2f);
		}

		return true;
	}


	private void changeStateFocus() {
		Singleton<BattleState>.Instance.changeState (BattleState.State.UnitFocusMove);
	}

	
	private void iaFocus() {
		
		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;

		// The first skill whose checkUse passes is selected, and selecting it ends this decision.
		// Movement and attack are then not considered on this pass.
		foreach (Skill skill in unit.skills) {
			if (skill.checkUse()) {
				Singleton<SkillManager>.Instance.selectSkill(skill);
				return;
			}
		}

		calculTargetsAvailable ();
		determineBestTarget ();

		// targetsAvailable is non-empty here, and determineBestTarget always sets
		// bestTargetAvailable when the list has entries. The unit walks to the chosen attack tile
		// first, and it attacks only when it already stands on that tile.
		if (unit.canAttack() && targetsAvailable.Count > 0) {

			if (bestTargetAvailable.nodeAttack.position != unit.tileCoord) {
				move(bestTargetAvailable.nodeAttack.position);
				return;
			}
			
			GameConfig.DebugLog("IA attack");
			attackTarget ();
			return;
		}
		else if (unit.canMove()) {
			Vector3 dest = determineMove();
			if (dest != unit.tileCoord) {
				move(dest);
				return;
			}
		}

		passTurn ();


	}

	/// <summary>
	/// A path is shown, used 0.3 seconds later and hidden 1 second after that. Each step looks up
	/// the active unit again when it runs.
	/// </summary>
	private void move(Vector3 dest) {

		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;

		destMove = dest;
		unit.skillMove.displayPath (dest);
		Invoke ("startMove", 0.3f);
	}
	private void startMove() {
		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;
		unit.skillMove.use (destMove);
		Invoke ("hideMove", 1f);
	}
	private void hideMove() {
		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;
		// The active unit may have changed or be gone by the time this delayed call runs.
		if (unit == null) {
			return;
		}
		unit.skillMove.hidePath ();
	}

	private void attackTarget() {
		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;
		unit.skillAttack.highlightTarget (bestTargetAvailable.target.tileCoord);
		Invoke ("startAttack", 0.3f);
	}
	private void startAttack() {
		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;
		// Uses whatever bestTargetAvailable holds 0.3 seconds after attackTarget, and the
		// highlight is cleared 2 seconds later.
		unit.skillAttack.use (bestTargetAvailable.target.tileCoord);
		Invoke ("hideAttack", 2f);
	}
	private void hideAttack() {
		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;
		if (unit == null) {
			return;
		}
		unit.skillAttack.hideHighLight ();
	}

	/// <summary>
	/// When points remain, the unit puts up a guard-type skill if it isn't already guarding. Either
	/// skill that is set and selected is picked instead of ending the turn.
	/// </summary>
	private void passTurn() {
		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;

		if (unit.battlePACurrent == 0) {
			Singleton<BattleState>.Instance.changeState (BattleState.State.UnitEndTurn);
			return;
		}

		// End PA, watching
		if (unit.skillGuard != null) {
			if (!Singleton<BuffManager>.Instance.isGuard(unit)) {
				Singleton<SkillManager>.Instance.selectSkill(unit.skillGuard);
				return;
			}
		}
		if (unit.skillVigilance != null) {
			if (!Singleton<BuffManager>.Instance.isGuard(unit)) {
				Singleton<SkillManager>.Instance.selectSkill(unit.skillVigilance);
				return;
			}
		}
		endTurn ();
	}

	private void endTurn() {
		Singleton<BattleState>.Instance.changeState (BattleState.State.UnitEndTurn);
	}

	
	
	/// <summary>
	/// Builds two kinds of candidates. The first are attacks from tiles the unit can move to, where
	/// the tile is both an attack node for the enemy and an allowed move tile other than the unit's
	/// own. The second are attacks on targets reachable from the current tile. Enemies that aren't
	/// targetable, or that buffs forbid attacking, are skipped.
	/// </summary>
	private void calculTargetsAvailable () {
		
		targetsAvailable = new List<IATarget> ();
		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;

		
		if (unit.canMove ()) {
			
			// all enemies
			List<HexaBattleUnit> characters = null;
			characters = Singleton<UnitsManager>.Instance.getCharactersNotDead(unit.team, Team.Type.Enemy);
			
			foreach (HexaBattleUnit enemyEnnemi in characters) {
				

				if (!enemyEnnemi.isTargetable()) {
					continue;
				}

				if (!Singleton<BuffManager>.Instance.canAttackUnit(unit, enemyEnnemi)) {
					continue;
				}
				
				
				// can attack with some nodeAttack
				List<TileAreaNode> nodeAttak = unit.skillAttack.getNodeAttack(enemyEnnemi.tileCoord);
				
				foreach (TileAreaNode node in nodeAttak) {
					foreach (TileAreaNode nodeMove in unit.skillMove.area.allowedTiles) {
						
						// Each matching pair yields one IATarget, so an enemy with three reachable
						// attack tiles adds three entries.
						if (nodeMove.position == node.position  && unit.tileCoord != nodeMove.position) {

							// is in move area
							TileAreaNode nodeAttackMove = nodeMove;
							if (unit.tileCoord == node.position) {
								nodeAttackMove = new TileAreaNode (unit.tileCoord);
							}
							
							// set the next attack
							IATarget iatarget = new IATarget();
							iatarget.activeUnit = unit;
							iatarget.target = enemyEnnemi;
							iatarget.nodeAttack = nodeAttackMove;
							iatarget.backStab = false;
							// Marked as a back-stab when the attack tile is one of the enemy's
							// back-stab tiles, which calculPriority can use.
							if (enemyEnnemi.backStabTiles().Contains(nodeAttackMove.position) ) {
								iatarget.backStab = true;
							}
							
							
							iatarget.distance = Vector3.Distance(enemyEnnemi.tileCoord, nodeAttackMove.position);
							if (!unit.canAttack()) {
								targetsAvailable.Add(iatarget);
								iatarget.attackable = false;
							}
							else {
								targetsAvailable.Add(iatarget);
								iatarget.attackable = true;
							}
							
							// Priority is computed after the fields are set. The entry is already
							// in the list, which holds the same object.
							iatarget.calculPriority();
						}
					}
				}
				
			}
		}
		
		
		// Attak those last to attack in the same place
		List<HexaBattleUnit> attackableCharacters = unit.skillAttack.getTargets(unit.tileCoord);
		// These entries attack from the current tile, so nodeAttack equals tileCoord and iaFocus
		// attacks without moving. backStab isn't set on this path.
		if (attackableCharacters != null) {
			foreach (HexaBattleUnit enemyEnnemi in attackableCharacters) {
				
				if (!enemyEnnemi.isTargetable()) {
					continue;
				}

				if (!Singleton<BuffManager>.Instance.canAttackUnit(unit, enemyEnnemi)) {
					continue;
				}
				
				
				// set the next attack
				IATarget iatarget = new IATarget();
				iatarget.activeUnit = unit;
				iatarget.target = enemyEnnemi;
				iatarget.nodeAttack = new TileAreaNode(unit.tileCoord);
				
				
				iatarget.distance = Vector3.Distance(enemyEnnemi.tileCoord, unit.tileCoord);
				if (unit.canAttack()) {
					targetsAvailable.Add(iatarget);
					iatarget.attackable = true;
				}
				else {
					targetsAvailable.Add(iatarget);
					iatarget.attackable = false;
				}
				
				iatarget.calculPriority();
			}
		}
	}



	/// <summary>
	/// Both modes keep only the first entry for each target type, taken in descending priority, and
	/// then pick one of those at random. If the random branch finds no entries, bestTargetAvailable
	/// stays null after the normal branch.
	/// </summary>
	private void determineBestTarget () {

		if (Singleton<UnitsManager>.Instance.activeUnit.units.setup.IAChooseRandomTarget) {
			bestTargetAvailable = null;

			List<IATarget> targetsAvailableSorted = targetsAvailable.OrderByDescending(t => t.priority).ToList();
			List<IATarget> bestTargets = new List<IATarget> ();
			
			foreach(IATarget target in targetsAvailableSorted) {
				bool already = false;
				foreach(IATarget iatarget in bestTargets) {
					if (iatarget.target.type == target.target.type) {
						already = true;
						break;
					}
				}
				
				if (!already) {
					bestTargets.Add(target);
				}
			}

			if (bestTargets.Count > 0) {
				bestTargetAvailable = bestTargets[RandomConfig.Range(0, bestTargets.Count)];
				return;
			}

		}
		// IA normale

		List<IATarget> bestTargets2 = new List<IATarget> ();
		// Up to 10 top entries are kept. When the active unit's team has fewer than 4 living
		// characters, only the single best entry is kept, so the random pick has one choice.
		int nbTakeMin = 10;
		if (UnitsManager.getCharactersNotDead (Singleton<UnitsManager>.Instance.activeUnit.team).Count < 4)
			nbTakeMin = 1;


		
		List<IATarget> targetsAvailableSorted2 = 
			targetsAvailable.OrderByDescending(t => t.priority).Take(nbTakeMin).ToList();
		

		bestTargets2.AddRange (targetsAvailableSorted2);
		// Replaces the candidate list with the trimmed one, which iaFocus then counts.
		targetsAvailable = bestTargets2;

		List<IATarget> bestTargetsFinal = new List<IATarget> ();
	
		foreach(IATarget target in targetsAvailable) {
			bool already = false;
			foreach(IATarget iatarget in bestTargetsFinal) {
				if (iatarget.target.type == target.target.type) {
					already = true;
					break;
				}
			}
			
			if (!already) {
				bestTargetsFinal.Add(target);
			}
		}

		if (bestTargetsFinal.Count > 0) {

			bestTargetAvailable = bestTargetsFinal[RandomConfig.Range(0, bestTargetsFinal.Count)];
		}
	}

	/// <summary>
	/// Returns the tile to move to. Returning the current tile, with z forced to 0, means stay, and
	/// iaFocus then passes the turn.
	/// </summary>
	private Vector3 determineMove() {

		HexaBattleUnit unit = Singleton<UnitsManager>.Instance.activeUnit;
		Vector3 posDestBest = new Vector3 (unit.tileCoord.x, unit.tileCoord.y, 0f);

		// A unit under aggro that could suffer an opportunity move reacts like this. A melee unit
		// stays put. Any other unit takes the first allowed tile that lies outside every enemy's
		// aggro tiles and from which getTargets finds someone, or stays.
		if (!Singleton<BuffManager>.Instance.immuneOpportunityMove(unit) && unit.isAggroBy().Count > 0) {


			if (unit.skillAttack.isMelee()) {
				return posDestBest;
			}

			foreach (TileAreaNode node in unit.skillMove.area.allowedTiles) {
				bool ok = false;

				// all enemies
				List<HexaBattleUnit> charactersEnemy = Singleton<UnitsManager>.Instance.getCharactersNotDead(unit.team, Team.Type.Enemy);
				
				foreach (HexaBattleUnit enemyEnnemi in charactersEnemy) {
					bool inter = enemyEnnemi.aggroTiles().Contains(node.position);
					if (inter) {
						ok = true;

						break;
					}
				}

				if (ok) {
					continue;
				}

				List<HexaBattleUnit> targets = unit.skillAttack.getTargets(node.position);

				if (targets == null || targets.Count == 0) {
					continue;
				}

				return node.position;
			}

			return posDestBest;
		}

		// With random targeting, the unit heads for the chosen target's attack tile even when it
		// can't attack.
		if (unit.units.setup.IAChooseRandomTarget && bestTargetAvailable != null) {
			if (bestTargetAvailable.nodeAttack.position != unit.tileCoord) {
				posDestBest = bestTargetAvailable.nodeAttack.position;
				return posDestBest;
			}
		}
		
		if (unit.skillAttack.isMelee()) {
			foreach (TileAreaNode node in unit.skillMove.area.allowedTiles) {
				bool ok = false;
				
				// all enemies
				List<HexaBattleUnit> charactersEnemy = Singleton<UnitsManager>.Instance.getCharactersNotDead(unit.team, Team.Type.Enemy);
				
				foreach (HexaBattleUnit enemyEnnemi in charactersEnemy) {
					bool inter = enemyEnnemi.backStabTiles().Contains(node.position);
					
					if (inter) {
						ok = true;
						break;
					}
				}
				
				if (!ok) {
					continue;
				}
				
				return posDestBest;
			}
		}

		// A ranged unit that already has targets from where it stands doesn't move.
		if (unit.skillAttack.isRange()) {
			List<HexaBattleUnit> targets = unit.skillAttack.getTargets (unit.tileCoord);
			if (targets != null && targets.Count > 0) {
				return posDestBest;
			}
		}


		
		// If the nearest enemy by path isn't targetable, the plain nearest enemy replaces it
		// unless RandomConfig.Range(0, 4) returns 0.
		HexaBattleUnit nearEnemy = Singleton<UnitsManager>.Instance.getNearEnemyWithPath(unit, true);
		if (nearEnemy != null && !nearEnemy.isTargetable()) {
			if (RandomConfig.Range(0, 4) != 0) {
				HexaBattleUnit nearEnemySimpl = Singleton<UnitsManager>.Instance.getNearEnemy(unit);
				if (nearEnemySimpl != null) {
					nearEnemy = nearEnemySimpl;
				}
			}
		}

		
		if (nearEnemy == null) {
			return posDestBest;
		}
		
		// Large starting values, so the first candidate tile always beats them.
		float distanceMin = 4081988f;
		int bestPathSize = 8081988;
		bool inContact = false;
		
		// A unit already next to its enemy skips the search and stays.
		if (TileUtils.tileIsNextTo(nearEnemy.tileCoord, unit.tileCoord)) {
			inContact = true;
		}
		
		
		if (!inContact) {
			
			// The tiles within move range are scanned without diagonals. The aim is a tile
			// adjacent to the enemy with the shortest path, or otherwise the tile nearest in
			// straight-line distance.
			TileArea area = new TileArea();
			area.algo = TileArea.Algo.NoDiagonals;
			area.startTile    = unit.tileCoord;
			area.areaRange    = unit.skillMove.getRange();
			area.walkable = TileArea.Walkable.True;
			area.refresh();
			
			foreach (TileAreaNode node in area.allowedTiles) {
				
				if (!TileUtils.isWalkable(node.position) && node.position != unit.tileCoord) {
					continue;
				}

				if (nearEnemy.tileCoord == node.position) {
					continue;
				}
				
				// Once any adjacent tile has been found, the distance rule stops applying.
				// Adjacent tiles then compete only by path length and override earlier distance
				// picks.
				if (TileUtils.tileIsNextTo(nearEnemy.tileCoord, node.position)) {
					inContact = true;
					 
					List<TileAreaNode> path = area.getPath(node.position);
					
					if (bestPathSize > path.Count) {
						bestPathSize = path.Count;
						posDestBest = node.position;
					}
				}
				
				if (inContact) {
					continue;
				}
				
				
				
				// Example: with the enemy at (5,0), a tile at (3,1) at distance 2.24 beats one at
				// (2,0) at distance 3.
				float distance = Vector3.Distance(nearEnemy.tileCoord, node.position);
				if (distance < distanceMin) {
					posDestBest = node.position;
					distanceMin = distance;
				}
			}
			
			// Takes the first node of the path to the goal, in the order getPath returns them,
			// that is an allowed move tile. If no node matches, the goal itself is kept.
			List<TileAreaNode> fpath = area.getPath(posDestBest);

			foreach(TileAreaNode node in fpath) {
				if (unit.skillMove.area.containsTileAreaNode(unit.skillMove.area.allowedTiles, node)) {
					posDestBest = node.position;
					break;
				}
			}

		}
		
		
		return posDestBest;
	}
	
	/// <summary>
	/// Wakes the unit's whole group from waiting to Rush, as entering the field of view does in
	/// setState.
	/// </summary>
	public void showUnit(HexaBattleUnit unit) {
		if (unit.team.getIABehaviour(unit.group) == Team.IABehaviour.WaitUntilTurnOrInFOV) {
			unit.team.setIABehaviour(unit.group, Team.IABehaviour.Rush);
		}
	}
}
