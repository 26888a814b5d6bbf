/*
 * Movement skill: it finds the tiles a unit can reach, colours them, previews the path to a
 * hovered tile, and walks or teleports on click. focus rebuilds the area each time, choosing its
 * walkable mode by the teleport buff, and disables the skill when nothing is reachable. canMove
 * requires an allowed tile that is visible, walkable and within the current move range. onClick
 * runs use, then executeMove, which either teleports and ends the move at once or starts a walk in
 * the UnitMoving state. applyCost spends a free-move buff before any action points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SkillMove : Skill
{
	public int range = 5;

	[NonSerialized, DoNotSerialize]
	public HexaBG[] rollOver;
	
	[NonSerialized, DoNotSerialize]
	public TileArea area;
	
	[NonSerialized, DoNotSerialize]
	public TileArea.Algo algoArea;

	public SkillMove () : base (){
		range = 5;
	}
	
	public override void initSkill ()
	{
		algoArea = TileArea.Algo.NoDiagonals;
		mustInteractWithBattle = true;
		
		rollOverTouchColor = new Color(0.28f, 0.87f, 0.26f, 1f); 

		base.initSkill ();
		
		area = new TileArea();
		area.algo = algoArea;
		area.startTile = character.tileCoord;
		// Initial value only; focus recomputes the range because buffs and enemy contact change
		// it.
		area.areaRange = getRange();
		area.walkable = TileArea.Walkable.True;

		GameObject go;
		// Up to ten path markers; visible tiles past the tenth are not marked.
		int max = 10;
		rollOver = new HexaBG[max];
		for(int i = 0; i < max; i++){
			go = GameObject.Instantiate(Singleton<Library>.Instance.prefabTileBG) as GameObject;
			rollOver[i] = go.GetComponent<HexaBG>();
			go.transform.parent = Singleton<UILayer>.Instance.transform;
			rollOver[i].initSprite();
			rollOver[i].setType(HexaBG.Type.Move);
			rollOver[i].overrideZPos = BattleConfig.zSocle;

			tk2dSprite sprite = rollOver[i].GetComponent<tk2dSprite>();
			// Path markers sit at sorting order 20, under the aggro hatches at 40.
			sprite.SortingOrder = 20;
		}
	}

	public override bool checkUse(){

		// A free move skips both the base checks and the immobility check.
		if(Singleton<BuffManager>.Instance.hasFreeMove(character)){
			return true;
		}

		if (!base.checkUse ()) {
			return false;
		}
		
		if (Singleton<BuffManager>.Instance.isImmobile (character)) {
			return false;
		}
		return true;
	}
	
	public override bool focus (  )
	{
		// With teleport, the area uses WalkableCharacterNotObstacle; otherwise it uses plain
		// walkable tiles. Both branches refresh the area before base.focus.
		if (Singleton<BuffManager>.Instance.hasTeleport(character)) {
			area.reset ();
			area.startTile = character.tileCoord;
			area.walkable = TileArea.Walkable.WalkableCharacterNotObstacle;
			area.areaRange = getRange();
			area.refresh ();
			
			if (!base.focus ()) {
				return false;
			}
			
			// An empty area sets canUse false, so the skill cannot be used from this tile.
			if (area.allowedTiles.Count == 0) {
				canUse = false;
				return false;
			}
			
		} else {

			area.reset ();
			area.startTile = character.tileCoord;
			area.walkable = TileArea.Walkable.True;
			area.areaRange = getRange();
			
			area.refresh ();
			
			if (!base.focus ()) {
				return false;
			}
			
			if (area.allowedTiles.Count == 0) {
				canUse = false;
				return false;
			}
		}

		return true;
	}
	
	public override void unfocus ()
	{
		base.unfocus ();
		hideUI();
	}
	
	public override bool checkUpdate (Vector3 dest)
	{
		if (!base.checkUpdate (dest)) {
			return false;
		}
		
		// While a potion skill is selected, hovering does not preview moves.
		if (Singleton<BattleState>.Instance.currentState == BattleState.State.UnitSkillSelected && 
		    (Singleton<SkillManager>.Instance.activeSkill is SkillPotion)) {
			return false;
		}
		
		// As a plain move it needs unitIsFocusMove; as a skill it needs the UnitSkillSelected
		// state.
		if (!isSkill) {
			if (!Singleton<BattleState>.Instance.unitIsFocusMove ()) {
				return false;
			}
		} else {
			if (Singleton<BattleState>.Instance.currentState != BattleState.State.UnitSkillSelected) {
				return false;
			}
		}
		
		return true;
	}

	public override bool isAllowedUpdate (Vector3 dest)
	{
		if( canMove ( dest ) ){
			return true;
		}
		return false;
	}
	
	public override void showRollOver (Vector3 tile)
	{
		displayPath (tile);
		character.skillAttack.hideRollOver ();
		character.skillAttack.showTargets (tile);
		
		// Lists the enemies that get an opportunity attack when the unit leaves its current tile,
		// marks them, and points a bump arrow from each enemy toward the unit.
		CheckOpportunity check = new CheckOpportunity (character.tileCoord);
		check.character = character;
		List<HexaBattleUnit> oppo = check.getUnitsOpportunityMove ();
		Singleton<UnitsManager>.Instance.showExclamation (oppo);
		foreach (HexaBattleUnit ennemy in oppo) {
			ennemy.uiSocle.startBumpArrow (TileUtils.getDirection (ennemy.tileCoord, character.tileCoord));
		}

		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_confirm_move", character.gameObject);

		base.showRollOver (tile);
	}

	public virtual void displayPath(Vector3 tile){
		
		// No path is drawn for a teleport, nor for an invisible unit of a team without control.
		if (Singleton<BuffManager>.Instance.hasTeleport(character)) {
			return;
		}

		if (!character.team.hasControl && Singleton<BuffManager>.Instance.isInvisible(character)) {
			return;
		}
		
		// Drawing a marker hides the board tile beneath it, so each old marker first shows that
		// board tile again before being hidden.
		foreach (HexaBG bg in rollOver) {
			if (bg.isShow) {
				HexaBG bg2 = Singleton<Library>.Instance.getHexaBgTile(bg.tileCoord);
				bg2.show();
			}
			bg.hide ();
		}
		
		List<TileAreaNode> path = area.getPath (tile);
		
		int i = 0;

		foreach (TileAreaNode node in path) {
			// The start tile and tiles outside the player's view are skipped without using a
			// marker, so i counts only drawn markers.
			if (character.tileCoord == node.position) {
				continue;
			}
			
			if (!Singleton<UnitsManager>.Instance.isInFOVPlayer (node.position)) {
				continue;
			}
			
			if (i >= rollOver.Length) {
				break;
			}
			
			if (node.position == tile) {
				// Sprint variants apply when exactly one action point has been spent. Example: max
				// 2, current 1 gives 2 - 1 = 1, so SelectSprint.
				if (character.battlePAMax - character.battlePACurrent == 1) {
					rollOver [i].setType (HexaBG.Type.SelectSprint);
				} else {
					rollOver [i].setType (HexaBG.Type.SelectMove);
				}
				
			} else {
				if (character.battlePAMax - character.battlePACurrent == 1) {
					rollOver [i].setType (HexaBG.Type.SprintPath);
				} else {
					rollOver [i].setType (HexaBG.Type.MovePath);
				}
			}
			
			HexaBG bg = Singleton<Library>.Instance.getHexaBgTile(node.position);
			bg.hide ();
			
			
			rollOver [i].show ();
			rollOver [i].teleport (node.position);
			i = i + 1;
		}
	}

	public void hidePath(){
		foreach (HexaBG bg in rollOver) {
			bg.hide ();
		}
	}

	public override void hideRollOver ()
	{
		foreach (HexaBG bg in rollOver) {
			if (bg.isShow) {
				HexaBG bg2 = Singleton<Library>.Instance.getHexaBgTile(bg.tileCoord);
				bg2.show();
			}
			bg.hide ();
		}
		// activeTile is cleared to zero, and attack targets are shown again from the unit's own
		// tile.
		activeTile = Vector3.zero;
		character.skillAttack.showTargets (character.tileCoord);
		Singleton<UnitsManager>.Instance.hideExclamation ();
		base.hideRollOver ();
	}

	public override bool onClick (Vector3 dest)
	{
		// use(true) runs base.use and hides the exclamations; only if it succeeds does the walk or
		// teleport start.
		if (use (true)) {
			executeMove (dest);
			return true;
		}
		return false;
	}
	
	public virtual bool use(Vector3 dest){
		bool move = canMove (dest);
		if (!use (move))
			return false;
		executeMove (dest);
		return true;
	}

	void executeMove(Vector3 dest){
		// Smoke and hide at the start and smoke and show at the end happen only where the player
		// can see. The view is recomputed between the two, and endMove runs at once because there
		// is no walk.
		if (Singleton<BuffManager>.Instance.hasTeleport (character)) {
			
			if (Singleton<UnitsManager>.Instance.isInFOVPlayer (character.tileCoord)) {
				new HexaFX (HexaFX.Type.SmokePuff, character.transform.position);
				character.hide ();
			}
			
			character.teleport (dest);
			Singleton<UnitsManager>.Instance.updateFOV (true);
			
			if (Singleton<UnitsManager>.Instance.isInFOVPlayer (character.tileCoord)) {
				new HexaFX (HexaFX.Type.SmokePuff, character.transform.position);
				character.show ();
			}
			
			endMove ();
		} else if (character.move (dest)) {
			startMove ();
		}
	}

	public override void applyCost ()
	{
		// A free-move buff is used up instead of action points; otherwise nbPACost is subtracted.
		if(Singleton<BuffManager>.Instance.hasFreeMove(character)){
			Singleton<BuffManager>.Instance.useFreeMove(character);
			return;
		}
		character.battlePACurrent -= nbPACost;
	}

	public virtual bool use (bool move)
	{
		if (!base.use ())
			return false;
		
		Singleton<UnitsManager>.Instance.hideExclamation ();
		return true;
	}
	
	public override bool gainXP(){
		return false;
	}
	
	public override void start(){
		base.start ();
		showUI ();
	}
	
	public void startMove(){
		Singleton<BattleState>.Instance.changeState (BattleState.State.UnitMoving);
	}
	
	public void endMove(){
		end ();
		// UI is hidden first, then UnitEndMoving is queued with a 0.1 delay.
		Singleton<BattleState>.Instance.changeState (BattleState.State.UnitEndMoving, 0.1f);
	}
	
	public override void end(){
		base.end ();
		
		hideUI ();
	}

	public override void endTurn ()
	{
		hidePath ();
	}
	
	public override void dead(){
		hidePath ();
	}
	
	/// <summary>
	/// Finds the allowed node at exactly this tile. A node that fails the visibility or walkability
	/// check is passed over and the scan goes on. The first passing node is judged by the node
	/// overload.
	/// </summary>
	public bool canMove ( Vector3 tile ){
		foreach (TileAreaNode node in area.allowedTiles) {
			if( node.position != tile){
				continue;
			} else {
				
				if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, tile)){
					continue;
				}
				
				if( !TileUtils.isWalkable(node.position) ){
					continue;
				}
				
				return canMove(node);
			}
		}
		return false;
	}

	public bool canMove ( TileAreaNode node )
	{
		// node.range is compared with the current move range rather than the range used at focus,
		// so buff changes made since focus apply.
		if ( node.range > getRangeMove()) {
			return false;
		}

		if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, node.position)){
			return false;
		}
		
		return true;
	}

	public virtual int getRange(){
		int range = 0;
		range += getRangeMove ();

		return range;
	}

	public int getRangeMove(){
		// Example: base 5 with +1 flat gives 6. When the unit is aggroed by anyone and not immune,
		// it is 1 plus the flat buff, with percent buffs ignored; a -2 buff gives -1, raised to 1.
		int rangeCalc = range + Singleton<BuffManager>.Instance.getBuffRangeMove(character);
		if (!Singleton<BuffManager>.Instance.immuneMoveMeleePenality (character) && character.isAggroBy().Count > 0) {
			rangeCalc = 1 + Singleton<BuffManager>.Instance.getBuffRangeMove(character);
			if(rangeCalc < 1){
				rangeCalc = 1;
			}
			return rangeCalc;
		}
		// Mathf.RoundToInt rounds halves to even. Range 6 with +50% gives 6 + 3 = 9, but range 5
		// with +10% adds round(0.5) = 0.
		rangeCalc += Mathf.RoundToInt(rangeCalc * (Singleton<BuffManager>.Instance.getBuffRangePercentMove(character) / 100f) );
		if(rangeCalc < 1){
			rangeCalc = 1;
		}
		return rangeCalc;
	}
	
	public override bool showUI ()
	{
		// Move tiles are never drawn for a team without control.
		if (!character.team.hasControl) {
			return false;
		}
		
		if (!base.showUI ())
			return false;
		
		showTiles ();
		return true;
	}
	
	public void showTiles ()
	{
		foreach (TileAreaNode node in area.allowedTiles) {
			bool move = canMove(node.position);
			if (move) {
				HexaBG bg = Singleton<Library>.Instance.getHexaBgTile (node.position);
				bool backstab = false;
				// For melee attackers, a tile in the backstab tiles of any visible enemy gets the
				// backstab colour; otherwise it gets Sprint or Move by the same one-point rule as
				// the path.
				if(character.skillAttack.isMelee()){
					List<HexaBattleUnit> ennemys = Singleton<UnitsManager>.Instance.getCharactersNotDead (character.team, Team.Type.Enemy);
					foreach(HexaBattleUnit ennemy in ennemys){
						if( Singleton<BuffManager>.Instance.isInvisible (ennemy)){
							continue;
						}
						if(ennemy.backStabTiles().Contains(node.position)){
							bg.setType(HexaBG.Type.MoveBackStab);
							backstab = true;
							break;
						}
					}
				}
				
				if(!backstab){
					if (character.battlePAMax - character.battlePACurrent == 1) {
						bg.setType (HexaBG.Type.Sprint);
					} else {
						bg.setType (HexaBG.Type.Move);
					}
				}
			}
		}
	}

	public void hideTiles(){
		foreach (TileAreaNode node in area.allowedTiles) {
			HexaBG bg = Singleton<Library>.Instance.getHexaBgTile (node.position);
			if (bg != null) {
				bg.resetBG ();
			}
		}
	}

	public override bool hideUI ()
	{
		if (!base.hideUI ())
			return false;

		hideTiles ();
		
		// The library's shared move arrows and this skill's path markers are hidden too.
		for (int i =0; i < Singleton<Library>.Instance.prefabsArrowMove.Length; i++) {
			Singleton<Library>.Instance.prefabsArrowMove[i].gameObject.SetActive(false);
		}

		foreach (HexaBG bg in rollOver) {
			bg.hide ();
		}
		
		return true;
	}
}
