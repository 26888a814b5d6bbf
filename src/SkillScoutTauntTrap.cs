/*
 * Lets the character mark an area of tiles and force the enemies standing in it onto tiles of
 * lower range in that area. algoTaunt holds the area: focus builds it around the character,
 * showRollOver recentres it on the hovered tile, and showUI highlights it. A click uses the skill
 * only when an enemy stands in the area. use switches the battle to the skill-using state and
 * calls endAnimation, which queues the movable enemies in listUnits. moveUnit moves them one at a
 * time, and the empty queue ends in endTaunt.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable()]
public class SkillScoutTauntTrap : Skill {

	//Essential
	[System.NonSerialized]
	[DoNotSerialize]
	public TileArea algoTaunt;

	//Set up in inspector
	public int tauntRadius = 2;

	//Internal
	[System.NonSerialized]
	[DoNotSerialize]
	public List<HexaBattleUnit> listUnits = new List<HexaBattleUnit>();

	public SkillScoutTauntTrap(){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override void initSkill(){
		base.initSkill();

		algoTaunt = new TileArea();
		algoTaunt.startTile = character.tileCoord;
		algoTaunt.algo = TileArea.Algo.NoDiagonals;
		algoTaunt.walkable = TileArea.Walkable.Both;
		algoTaunt.areaRange = tauntRadius;
		algoTaunt.returnStart = true;
	}

	public override void selected(){
		base.focus();
		showUI();
		start();
		base.selected();
	}

	public override void unselected(){
		base.unselected();
		hideUI();
		end();
	}

	public override void getNotification(){
		UINotification.add(TextManager.GetText("skill_info_choose_area"), -1);
	}

	public override bool focus(){
		algoTaunt.reset();
		algoTaunt.startTile = character.tileCoord;
		algoTaunt.areaRange = tauntRadius;
		algoTaunt.refresh();
		return true;
	}

	public override bool isAllowedUpdate(Vector3 dest){
		if (!Singleton<UnitsManager>.Instance.isInFOV(character.team, dest)){
			return false;
		}
		if (!TileUtils.isWalkable(dest)){
			return false;
		}
		return true;
	}

	/// <summary>
	/// Only the centre changes; the range stays as last set. hideUI runs first because showUI
	/// refills prefabsAttack from index 0 and would leave older highlights beyond the new count.
	/// </summary>
	public override void showRollOver(Vector3 tile){
		algoTaunt.reset();
		algoTaunt.startTile = tile;
		algoTaunt.refresh();

		hideUI();
		showUI();
	}

	public override bool onClick(Vector3 dest){
		if (!base.onClick(dest)){
			return false;
		}
		// Uses the skill on the first living non-allied unit found and stops; a click over an area
		// with no enemy returns false and nothing is used.
		foreach(TileAreaNode node in algoTaunt.allowedTiles){
			HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(node.position);
			if (target != null && !character.team.isAlly(target.team)){
				use();
				return true;
			}
		}
		return false;
	}


	public override bool use(){
		if (!base.use()){
			return false;
		}
		hideUI();
		Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);

		endAnimation();
		return true;
	}

	public override bool gainXP(){
		return false;
	}

	public void endAnimation(){
		// Cleared first so units left from an earlier use are not moved again; only enemies whose
		// checkMove passes are queued.
		listUnits.Clear();
		foreach(TileAreaNode node in algoTaunt.allowedTiles){
			HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(node.position);
			if (target != null && !character.team.isAlly(target.team) && target.checkMove()){
				listUnits.Add(target);
			}
		}

		moveUnit();
	}

	public void moveUnit(){
		if (listUnits.Count == 0){
			endTaunt();
			return;
		}
		HexaBattleUnit target = listUnits[0];
		listUnits.RemoveAt(0);

		List<TileAreaNode> list = new List<TileAreaNode>();
		foreach(TileAreaNode node in algoTaunt.allowedTiles){
			if (!TileUtils.isWalkable(node.position)){
				continue;
			}
			list.Add(node);
		}

		TileArea tmpArea = new TileArea();
		tmpArea.algo = TileArea.Algo.NoDiagonals;
		tmpArea.walkable = TileArea.Walkable.BothOnlyCharacter;
		// A target is only pulled to a taunt tile it can reach within 3 steps; if none is
		// reachable it stays on its tile, with no path, and the next target is pulled.
		tmpArea.areaRange = 3;
		tmpArea.startTile = target.tileCoord;

		tmpArea.refresh();

		Vector3 bestTile = target.tileCoord;
		int bestTileNbPassCharacter = 80;
		float bestTileDistance = 10000000;
		foreach(TileAreaNode areaNode in tmpArea.allowedTiles){
			bool find = false;
			int nbCharacterPath = 80;
			foreach(TileAreaNode node in list){
				if (areaNode.position == node.position){
					nbCharacterPath = node.range;
					find = true;
					break;
				}
			}
			if (!find){
				continue;
			}

			float distance = TileUtils.getDistance(target.tileCoord, areaNode.position);
			// Lowest taunt-area range wins, and distance from the target only breaks ties, with <=
			// letting a later equal tile replace an earlier one. Example: a range-1 tile at
			// distance 1 and a range-0 tile at distance 3 give the range-0 tile.
			if (nbCharacterPath < bestTileNbPassCharacter || (nbCharacterPath == bestTileNbPassCharacter && distance <= bestTileDistance)){
				bestTileNbPassCharacter = nbCharacterPath;
				bestTileDistance = distance;
				bestTile = areaNode.position;
			}
		}

		// moveUnit is the completion callback, so units move one after another; when moveForced
		// returns false the next unit is handled at once, so the chain still reaches endTaunt.
		if (!target.moveForced(tmpArea.getPath(bestTile), moveUnit, 0.1f))
			moveUnit();
	}

	public void endTaunt(){
		// The field of view is refreshed after units have moved; unselectSkill then ends the
		// skill.
		Singleton<UnitsManager>.Instance.updateFOV(true);
		Singleton<SkillManager>.Instance.unselectSkill();
	}


	public override bool showUI(){
		if (!base.showUI()){
			return false;
		}
		int nbPrefabs = 0;
		foreach(TileAreaNode node in algoTaunt.allowedTiles){
			if (TileUtils.isOutOfLimit(node.position)){
				continue;
			}

			// Highlights are drawn only in the UnitSkillSelected state, so calls made after use
			// has changed the state draw nothing.
			if (Singleton<BattleState>.Instance.currentState == BattleState.State.UnitSkillSelected){
				HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(node.position);
				if (target != null && !character.team.isAlly(target.team)){
					target.uiSocle.display(HexaUIUnitSocle.Style.Attackable);
				}

				Singleton<Library>.Instance.prefabsAttack[nbPrefabs].setType(HexaBG.Type.Buff);
				Singleton<Library>.Instance.prefabsAttack[nbPrefabs].teleport(node.position);
				Singleton<Library>.Instance.prefabsAttack[nbPrefabs].show();
				nbPrefabs++;
			}
		}
		return true;
	}

	public override bool hideUI(){
		if (!base.hideUI()){
			return false;
		}
		for(int i=0;i<Singleton<Library>.Instance.prefabsAttack.Length;i++){
			Singleton<Library>.Instance.prefabsAttack[i].hide();
		}

		foreach(HexaBattleUnit unit in UnitsManager.getCharactersNotDead()){
			if (character.team.isAlly(unit.team)){
				continue;
			}
			unit.uiSocle.reset(false);
		}
		return true;
	}

	public override string getDescription(){
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {tauntRadius});
	}
}
