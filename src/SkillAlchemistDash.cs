using UnityEngine;

/// <summary>
/// Skill alchemist dash.
/// </summary>
[System.Serializable]
public class SkillAlchemistDash : Skill {
	[System.NonSerialized]
	[DoNotSerialize]public TileArea tpArea;
	[System.NonSerialized]
	[DoNotSerialize]protected HexaBG rollOver;
	/// <summary>
	/// The radius flash, how far you can dash.
	/// </summary>
	[System.NonSerialized]
	[DoNotSerialize]public int radiusFlash = 3;

	/// <summary>
	/// Initializes a new instance of the <see cref="SkillAlchemistDash"/> class.
	/// </summary>
	public SkillAlchemistDash (){
		// Values that hold before initSkill runs: cooldown of 2 turns, one use per turn and a cost
		// of 1 action point.
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		nbPACost = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	/// <summary>
	/// Inits the values.
	/// </summary>
	public override void initSkill(){
		rollOverTouchColor = new Color(0.9f, 0.2f, 0.66f);//pink
		// The area starts at the unit's tile and reaches radiusFlash steps without diagonals,
		// leaving out the start tile, so a dash onto one's own tile is never offered.
		tpArea = new TileArea();
		tpArea.startTile = character.tileCoord;
		tpArea.algo = TileArea.Algo.NoDiagonals;
		tpArea.walkable = TileArea.Walkable.Both;
		tpArea.returnStart = false;
		tpArea.areaRange = radiusFlash;
		// Base init runs after the area is set up and before the rollover sprite is made.
		base.initSkill();
		//initialize the sprite
		var obj = GameObject.Instantiate(Singleton<Library>.Instance.prefabTileBG) as GameObject;
		rollOver = obj.GetComponent<HexaBG>();
		obj.transform.parent = Singleton<UILayer>.Instance.transform;
		rollOver.initSprite();
		rollOver.setType(HexaBG.Type.SelectPurple);
		// The rollover sits at the plinth depth, so it draws at the same height as the tile
		// highlights.
		rollOver.overrideZPos = BattleConfig.zSocle;
	}

	/// <summary>
	/// Call when the skill is selected.
	/// </summary>
	public override void selected(){
		// The area is rebuilt from the unit's current tile before showUI, so the shown tiles
		// follow the unit after earlier moves.
		focus();
		base.start();
		showUI();
		base.selected();
	}

	/// <summary>
	/// Call when the skill is unselected.
	/// </summary>
	public override void unselected(){
		// Teardown runs in the reverse order of selected(), with the rollover hidden before
		// base.end().
		base.unselected();
		hideUI();
		hideRollOver();
		base.end();
	}

	/// <summary>
	/// Gets the notification.
	/// </summary>
	public override void getNotification(){
		UINotification.add(TextManager.GetText("skill_info_choose_tile"));
	}
	
	#region focus

	/// <summary>
	/// Focus on unit/tile.
	/// </summary>
	public override bool focus(){
		//init the area
		tpArea.reset();
		// startTile is set again after reset, since the unit may have moved since initSkill.
		tpArea.startTile = character.tileCoord;
		tpArea.refresh();
		return true;
	}

	#endregion

	#region calc

	/// <summary>
	/// Whether pos is allowed to update to the character
	/// </summary>
	/// <param name="dest">The position.</param>
	public override bool isAllowedUpdate(Vector3 dest){
		//not in fov
		if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, dest)) return false;
		//not walkable : wall, obstacle,...
		if(!TileUtils.isWalkable(dest)) return false;
		//check the area
		foreach(TileAreaNode node in tpArea.allowedTiles){
			// A tile counts only if the area reached it; any tile outside radiusFlash is refused.
			if(dest == node.position) return true;
		}
		return false;
	}

	#endregion
	
	#region action
	
	/// <summary>
	/// Shows the roll over.
	/// </summary>
	public override void showRollOver(Vector3 tile){
		//show the new sprite
		rollOver.show();
		rollOver.startBlink();
		rollOver.teleport(tile);
		base.showRollOver(tile);
	}
	
	/// <summary>
	/// Hides the roll over.
	/// </summary>
	public override void hideRollOver(){
		rollOver.stopBlink();
		rollOver.hide();
		base.hideRollOver();
	}
	
	/// <summary>
	/// Call when the player click on this tile.
	/// </summary>
	/// <param name="dest">Destination.</param>
	public override bool onClick(Vector3 dest){
		// A false from the base click check stops the dash, with no state change and no cost.
		if(!base.onClick(dest)) return false;
		//launch the action! 
		Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
		use();
		return true;
	}
	
	/// <summary>
	/// Use the skill.
	/// </summary>
	public override bool use(){
		if(!base.use()) return false;
		//smoke effects
		var hexa = new HexaFX(HexaFX.Type.SmokePuff, rollOver.transform.position);
		var hexa2 = new HexaFX(HexaFX.Type.SmokePuff, character.transform.position);
		//play sound
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_skills_share_flash", character.gameObject);
		//do it
		character.teleport(rollOver.tileCoord);
		// Only teams allied with the player refresh their field of view; an enemy dash leaves the
		// player's view as it is.
		if(character.team.isAlly(Singleton<UnitsManager>.Instance.playerTeam)){
			character.team.updateFOV();
		}
		//unselectSkill
		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
		return true;
	}
	
	/// <summary>
	/// Shows the ui.
	/// </summary>
	public override bool showUI(){
		//check
		if(!base.showUI()) return false;
		//use the arrows prefabs to show the area
		int index = 0;
		foreach(TileAreaNode node in tpArea.allowedTiles){
			if(TileUtils.isOutOfLimit(node.position)) continue;
			//not in fov
			if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, node.position)) continue;
			//not walkable : wall, obstacle,...
			if(!TileUtils.isWalkable(node.position)) continue;
			// Highlights are placed only in the UnitSkillSelected state, and index grows only
			// then, so prefabsAttack must hold at least as many entries as tiles that pass the
			// filters.
			if(Singleton<BattleState>.Instance.currentState == BattleState.State.UnitSkillSelected){
				Singleton<Library>.Instance.prefabsAttack[index].setType(HexaBG.Type.Buff);
				Singleton<Library>.Instance.prefabsAttack[index].teleport(node.position);
				Singleton<Library>.Instance.prefabsAttack[index].show();
				index++;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Hides the ui.
	/// </summary>
	public override bool hideUI(){
		//check
		if(!base.hideUI()) return false;
		//hide
		for(int i=0; i < Singleton<Library>.Instance.prefabsAttack.Length; i++){
			// Every prefab is hidden, not only those shown, because showUI does not track how many
			// it used.
			Singleton<Library>.Instance.prefabsAttack[i].hide();
		}
		return true;
	}
	
	#endregion

	#region ModelView

	/// <summary>
	/// Gets the description.
	/// </summary>
	public override string getDescription(){
		// The radius goes into the description, so a radiusFlash of 3 shows as 3 in the text.
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), radiusFlash);
	}

	#endregion
}
