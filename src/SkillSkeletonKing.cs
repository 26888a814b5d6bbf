/*
 * Once-per-turn free skill that raises up to three SkeletonSoldier units on random tiles within
 * two non-diagonal steps of the caster, then deals 4 normal life damage to the caster. checkUse
 * builds tileChoose and use spends it, so use reads whatever the latest checkUse left.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

[System.Serializable]
public class SkillSkeletonKing : Skill {

	#region VARIABLE VOLATILE
	/// <summary>
	/// Candidate spawn tiles, rebuilt on every checkUse; not serialized.
	/// </summary>
	[System.NonSerialized][DoNotSerialize]
	public List<Vector3> tileChoose;

	#endregion

	#region INIT

	public SkillSkeletonKing () {
		this.isSkill = true;
		this.nbTurnCouldown = 1;
		this.nbPACost = 0;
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
		// Walkable tiles within range 2 of the caster, reached without diagonal moves.
		TileArea area = new TileArea();
		area.areaRange = 2;
		area.startTile = this.character.tileCoord;
		area.walkable = TileArea.Walkable.True;
		area.algo = TileArea.Algo.NoDiagonals;
		area.refresh();

		this.tileChoose = new List<Vector3>();
		foreach (TileAreaNode node in area.allowedTiles) {
			HexaBattleUnit characterTarget = UnitsManager.getCharacterAtTileNotDead(node.position);
			// Drops tiles holding a living unit that is not targetable; empty tiles and tiles with
			// targetable units stay.
			if (characterTarget != null && !characterTarget.isTargetable()) {
				continue;
			}
			this.tileChoose.Add(node.position);
		}
		// With no candidate tile the skill cannot be used.
		if (this.tileChoose.Count == 0) {
			return false;
		}
		return true;
	}

	public override bool use () {
		if (!base.use()) {
			return false;
		}
		// Shuffling picks which tiles get the first three spawns.
		this.tileChoose.Shuffle();
		int index = 0;
		foreach (Vector3 tile in this.tileChoose) {
			Unit unit = CreateUnit.create(this.character.team, BattleConfig.UnitType.SkeletonSoldier, 0, -4);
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
			index ++;
			// Stops after the third spawn; with only two candidate tiles the loop ends after two.
			if (index == 3) {
				break;
			}
		}
		// Runs after all spawns are added to listUnits.
		Singleton<TurnManager>.Instance.refreshOrder();
		Damage damage = new Damage();
		damage.target = BattleConfig.DamageTarget.Life;
		damage.type = BattleConfig.DamageType.Normal;
		damage.nb = 4;
		// The selection is cleared only once the damage callback runs.
		this.character.takeDamages(damage, false, delegate() {
			Singleton<SkillManager>.Instance.unselectSkill(0.3f);
		});

		return true;
	}
	#endregion
}
