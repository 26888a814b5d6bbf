/*
 * Move skill that teleports its unit. focus offers every cell whose mapWalkable value is 0, and
 * use replaces the walk with hide, teleport and show steps wrapped in smoke effects, then ends the
 * move.
 */
using UnityEngine;

[System.Serializable]
public class SkillMoveTeleport : SkillMove {

	#region INIT
	public SkillMoveTeleport () {

	}
	#endregion

	#region SKILL BASE
	public override bool focus () {
		if (!base.focus()) {
			return false;
		}
		this.area.reset();

		// Scans the whole grid; x and y index the two dimensions of mapWalkable and become the
		// tile coordinates.
		for (int x = 0 ; x < Singleton<BattleData>.Instance.mapWalkable.GetLength(0); x ++) {
			for (int y = 0 ; y < Singleton<BattleData>.Instance.mapWalkable.GetLength(1); y ++) {
				if ((int)Singleton<BattleData>.Instance.mapWalkable[x, y] == 0) {
					TileAreaNode node = new TileAreaNode(new Vector3(x, y, 0));
					this.area.allowedTiles.Add(node);
				}
			}
		}
		// With no cell at value 0 the skill is marked unusable and focus fails.
		if (this.area.allowedTiles.Count == 0) {
			this.canUse = false;
			return false;
		}
		return true;
	}
	public override bool checkUse () {
		if (!base.checkUse()) {
			return false;
		}
		// Passes only when battlePACurrent is exactly 4 or 2; a value of 3 or 1 returns false.
		if (this.character.battlePACurrent == 4 || this.character.battlePACurrent == 2) {
			return true;
		}
		return false;
	}
	public override bool use (Vector3 dest) {
		// Calls the bool overload with true; a false result aborts before any movement.
		if (!this.use(true))
			return false;
		if (Singleton<UnitsManager>.Instance.isInFOVPlayer(this.character.tileCoord)) {
			new HexaFX(HexaFX.Type.SmokePuff, this.character.transform.position, null);
			this.character.hide();
		}
		this.character.teleport(dest);
		if (Singleton<UnitsManager>.Instance.isInFOVPlayer(this.character.tileCoord)) {
			new HexaFX(HexaFX.Type.SmokePuff, this.character.transform.position, null);
			this.character.show();
		}
		this.endMove();
		return true;
	}
	/// <summary>
	/// Left empty so no path is drawn while choosing a destination.
	/// </summary>
	public override void displayPath (Vector3 tile) {

	}
	#endregion
}
