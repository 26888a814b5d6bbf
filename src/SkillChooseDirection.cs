/*
 * Lets the controlling team turn a unit to face one of its neighbouring tiles while the battle is
 * in the ChooseDirection state, at no action-point cost. initSkill builds a one-tile area around
 * the unit and creates a pool of six aggro hatch markers and one blinking rollover marker on the
 * UI layer. selected rebuilds the area from the unit's current tile and previews the facing it
 * already has. Hovering a neighbour turns the unit toward it and redraws hatches on the visible
 * enemies it now threatens. use switches the battle state to ChooseDirectionUsing, then to
 * ChooseDirectionEnd with a 0.2 delay.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkillChooseDirection : Skill
{
	[System.NonSerialized, DoNotSerialize]
	protected HexaBG rollOver;

	[System.NonSerialized, DoNotSerialize]
	public TileArea algoArea;

	[System.NonSerialized, DoNotSerialize]
	public HexaBG[] prefabsAggro;

	public SkillChooseDirection () : base (){
	}

	public override void initSkill ()
	{
		isSkill = false;
		mustInteractWithBattle = true;
		
		skillLevel = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
		nbPACost = 0;
		nbMaxUseTurn = 1;
		nbCurrentUseTurn = 0;
		nbTurnCouldown = 0;
		nbTurnCurrentCouldown = 0;
		
		base.initSkill ();

		// Range 1, no diagonals and returnStart false leave only the tiles next to the unit as
		// allowed tiles; isAllowedUpdate accepts nothing else.
		algoArea = new TileArea();
		algoArea.startTile = character.tileCoord;
		algoArea.algo = TileArea.Algo.NoDiagonals;
		algoArea.walkable = TileArea.Walkable.Both;
		algoArea.areaRange = 1;
		algoArea.returnStart = false;
		
		// This pool of six hatches is created only here and reused by showAggro, which fills it
		// from index 0 upward.
		int max = 6;
		prefabsAggro = new HexaBG[max];
		for (int i = 0; i < max; i++) {
			GameObject go = GameObject.Instantiate (Singleton<Library>.Instance.prefabTileBG) as GameObject;
			HexaBG tile = go.GetComponent<HexaBG> ();
			tile.transform.parent = Singleton<UILayer>.Instance.transform;
			tile.gameObject.SetActive (true);
			
			tk2dSprite sprite = go.GetComponent<tk2dSprite>();
			// Sorting order 40 draws the hatches above the path markers, which SkillMove puts at
			// 20.
			sprite.SortingOrder = 40;
			
			tile.initSprite ();
			tile.setType (HexaBG.Type.Aggro);
			prefabsAggro [i] = tile;
		}

		GameObject go1 = GameObject.Instantiate (Singleton<Library>.Instance.prefabTileBG) as GameObject;
		rollOver = go1.GetComponent<HexaBG> ();
		go1.transform.parent = Singleton<UILayer>.Instance.transform;
		rollOver.initSprite ();
		// One unit below the socle depth.
		rollOver.overrideZPos = BattleConfig.zSocle-1f;
		rollOver.setType(HexaBG.Type.SelectWhite);
	}

	public override bool needPA ()
	{
		return false;
	}

	public override bool useAction ()
	{
		return false;
	}

	public override void selected(){
		base.selected();
		base.focus();
		base.start ();

		// Reset, new start tile, then refresh, so the allowed tiles follow the unit's position now
		// and not the one it had at init.
		algoArea.reset ();
		algoArea.startTile = character.tileCoord;
		algoArea.refresh ();

		// The preview starts on the tile the unit already faces, so activeTile holds the current
		// facing even before any hover.
		Vector3 dest = TileUtils.getTileDirection (character.tileCoord, character.direction);
		activeTile = dest;
		// The touch rollover is drawn only for a tile inside the map. showRollOver runs either
		// way, because it skips its own marker off-map but still turns the unit and draws hatches.
		if (DeviceUtils.isTouch() && !TileUtils.isOutOfLimit (dest)) {
			showRollOverTouch(dest);
		}
		showRollOver (dest);
		
		// Every unit's arrow is hidden first, so only this unit's arrows, refreshed with true just
		// after, stay visible.
		foreach(Unit unit in Singleton<UnitsManager>.Instance.listUnits){
			unit.getCharacter().uiSocle.hideArrow();
		}
		character.uiSocle.refreshArrows(true);
	}

	public override void unfocus ()
	{
		// Undoes what selected drew: this unit's and all other units' arrows, the hatches and the
		// blinking rollover.
		base.unfocus ();
		character.uiSocle.refreshArrows();
		hideAggro ();
		rollOver.stopBlinkScale ();
		rollOver.hide ();
		hideRollOver ();
		
		foreach(Unit unit in Singleton<UnitsManager>.Instance.listUnits){
			unit.getCharacter().uiSocle.refreshArrows();
		}
	}

	public override void getNotification(){
		UINotification.add(TextManager.GetText("skill_info_choose_direction"));
	}

	/// <summary>
	/// Linear scan over the neighbours; the match is exact Vector3 equality.
	/// </summary>
	public override bool isAllowedUpdate(Vector3 dest){
		foreach (TileAreaNode node in algoArea.allowedTiles) {
			if (dest == node.position) {
				return true;
			}
		}
		return false;
	}

	public override bool checkUpdate (Vector3 dest)
	{
		if (!base.checkUpdate (dest))
			return false;
		
		// Only the team with control may pick the facing, and only in the ChooseDirection state.
		if (!character.team.hasControl)
			return false;
		
		if (Singleton<BattleState>.Instance.currentState  != BattleState.State.ChooseDirection)
			return false;
		
		return true;
	}

	public override void showRollOver (Vector3 tile)
	{
		// The unit turns before showAggro runs, so the hatches are computed after the new facing
		// is set.
		character.changeDirection(TileUtils.getDirection(character.tileCoord,tile));
		character.uiSocle.refreshArrows(true);

		if(!TileUtils.isOutOfLimit(tile)) {
			rollOver.show ();
			rollOver.teleport (tile);
			// The marker's sprite type follows the new direction.
			rollOver.setType(rollOver.getTypeByDirection(character.direction));
			rollOver.startBlinkScale ();
		}

		showAggro ();
	}

	public override void hideRollOver ()
	{
		base.hideRollOver();
	}

	public void showAggro(){
		// Clearing first removes hatches left from the previous facing.
		hideAggro ();
		// An invisible unit shows no hatches at all.
		if (Singleton<BuffManager>.Instance.isInvisible (character)) {
			return;
		}
		List<Vector3> tiles = character.aggroTiles ();
		// i counts only placed hatches. Off-map tiles, empty tiles, allies and invisible enemies
		// are skipped without using a marker.
		int i = 0;
		foreach (Vector3 tile in tiles) {
			if (TileUtils.isOutOfLimit (tile)) {
				continue;
			}
			HexaBattleUnit target = UnitsManager.getCharacterAtTileNotDead(tile);
			if (target != null && !character.team.isAlly (target.team)){
				if (Singleton<BuffManager>.Instance.isInvisible (target)) {
					continue;
				}
				HexaBG hatch = prefabsAggro[i];
				hatch.gameObject.SetActive (true);
				hatch.teleport (tile);
				i++;
			}
		}
	}

	public void hideAggro(){
		for (int i = 0; i < prefabsAggro.Length; i++) {
			HexaBG hatch = prefabsAggro[i];
			hatch.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// dest is not read; the facing was already set by the last hover.
	/// </summary>
	public override bool onClick (Vector3 dest)
	{
		use();
		return true;
	}

	public override bool use ()
	{
		if (!base.use ())
			return false;

		// The Using state is entered at once and the End state is queued with 0.2 as the delay
		// argument.
		Singleton<BattleState>.Instance.changeState (BattleState.State.ChooseDirectionUsing);
		Singleton<BattleState>.Instance.changeState (BattleState.State.ChooseDirectionEnd, 0.2f);
		return true;
	}
}
