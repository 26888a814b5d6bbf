/*
 * Skill that summons one Wolf on a random free tile next to the caster, at nbPACost 2 with a
 * one-turn cooldown and one use per turn. It is refused while the last summoned wolf is still
 * alive. checkUse fills tileChoose and use spends it.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

[System.Serializable]
public class SkillWolfSpawn : Skill {

	#region VARIABLE VOLATILE
	/// <summary>
	/// Candidate tiles from the latest checkUse; not serialized.
	/// </summary>
	[System.NonSerialized][DoNotSerialize]
	public List<Vector3> tileChoose;

	/// <summary>
	/// Last wolf summoned, kept to block a new summon while it lives; not serialized.
	/// </summary>
	[System.NonSerialized][DoNotSerialize]
	public HexaBattleUnit wolf;

	#endregion

	#region INIT

	public SkillWolfSpawn () {
		this.isSkill = true;
		this.nbTurnCouldown = 1;
		this.nbPACost = 2;
        this.nbMaxUseTurn = 1;
		this.unfocusUnit = true;
		this.mustInteractWithBattle = false;
	}

	#endregion

	#region SKILL BASE 
	public override bool checkUse () {
		if (!base.checkUse()) {
			return false;
		}

		// A living wolf blocks reuse; a dead or never-summoned one allows it.
		if (this.wolf != null && !this.wolf.isDead) {
			return false;
		}
		// Only walkable tiles one non-diagonal step from the caster are considered.
		TileArea area = new TileArea();
		area.areaRange = 1;
		area.startTile = this.character.tileCoord;
		area.walkable = TileArea.Walkable.True;
		area.algo = TileArea.Algo.NoDiagonals;
		area.refresh();

		this.tileChoose = new List<Vector3>();
		foreach (TileAreaNode node in area.allowedTiles) {
			HexaBattleUnit characterTarget = UnitsManager.getCharacterAtTileNotDead(node.position);
			// Tiles holding a living unit that is not targetable are dropped.
			if (characterTarget != null && !characterTarget.isTargetable()) {
				continue;
			}
			this.tileChoose.Add(node.position);
		}
		if (this.tileChoose.Count == 0) {
			return false;
		}
		return true;
	}

	public override bool use () {
		if (!base.use()) {
			return false;
		}
		this.tileChoose.Shuffle();
		int index = 0;
		foreach (Vector3 tile in this.tileChoose) {
			Unit unit = CreateUnit.create(this.character.team, BattleConfig.UnitType.Wolf, 0, -1);
			unit.loadPrefab();
			unit.initPrefab();
			UnitsManager.Instance.listUnits.Add(unit);
			unit.getCharacter().teleport(tile);
			unit.getCharacter().initSpawn();
			if (Singleton<UnitsManager>.Instance.isInFOVPlayer(tile)) {
				new HexaFX(HexaFX.Type.Restore, ((Component) unit.getCharacter()).transform.position, null);
				unit.getCharacter().show();
			}
			else
			{
				unit.getCharacter().hide();
			}
			// Recorded so checkUse can refuse a new summon while this wolf lives.
			this.wolf = unit.getCharacter();
			index ++;
			// The loop stops after the first tile, so at most one wolf spawns; the shuffle makes
			// that tile random.
			if (index == 1) {
				break;
			}
		}
		// Turn order is refreshed after the wolf is added to listUnits.
		Singleton<TurnManager>.Instance.refreshOrder();
		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
		return true;

	}
	#endregion
}
