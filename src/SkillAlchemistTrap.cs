using UnityEngine;

/// <summary>
/// Skill alchemist bomb.
/// </summary>
[System.Serializable]
public class SkillAlchemistTrap : Skill {
	/// <summary>
	/// The nb damage.
	/// </summary>
	public int nbDamageTrap;
	[System.NonSerialized]
	[DoNotSerialize]public HexaTrap rollOverTrap;
	[System.NonSerialized]
	[DoNotSerialize]public TileArea areaLaunch;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="SkillAlchemistTrap"/> class.
	/// </summary>
	public SkillAlchemistTrap (){
		isSkill = true;
		nbTurnCouldown = 1;
		nbMaxUseTurn = 1;
		//it's an areaTarget skill, the tile is move, not the player
		unfocusUnit = true;
		//can be used even when we see the lifebar
		mustInteractWithBattle = true;
	}
	
	/// <summary>
	/// Inits the values.
	/// </summary>
	public override void initSkill(){
		// Base init runs first so character is ready before it is read for strength.
		base.initSkill();
		//init the trap
		nbDamageTrap = character.getStrength();
		rollOverTrap = createTrap();
		//init the area launch
		areaLaunch = new TileArea();
		areaLaunch.startTile = character.tileCoord;
		areaLaunch.algo = TileArea.Algo.NoDiagonals;
		// The launch may pass over units but not over obstacles.
		areaLaunch.walkable = TileArea.Walkable.WalkableCharacterNotObstacle;//can fly over the unit, like arrows.
		// Traps can be placed up to 3 steps away, without diagonals.
		areaLaunch.areaRange = 3;
		areaLaunch.returnStart = false;
	}

	/// <summary>
	/// Makes a one-use bomb that hurts units of both teams within radius 1; the preview and every
	/// placed trap come from here.
	/// </summary>
	public HexaTrap createTrap(){
		var obj = GameObject.Instantiate(Singleton<Library>.Instance.prefabSkillAlchemistTrapBomb) as GameObject;
		//get the Sprite
		var hexaTrap = obj.GetComponent<HexaTrap>();
		obj.transform.parent = Singleton<BattleLayer>.Instance.transform;
		hexaTrap.initSprite();
		hexaTrap.show();
		hexaTrap.character = character;
		hexaTrap.currentType = HexaTrap.TYPE.BOMB;
		hexaTrap.onlyEnemies = false;
		hexaTrap.nbDamage = nbDamageTrap;
		hexaTrap.durability = 1;
		hexaTrap.radiusDamage = 1;
		return hexaTrap;
	}
	
	/// <summary>
	/// Call when the skill is selected.
	/// </summary>
	public override void selected(){
		focus();
		start();
		base.selected();
		//init the area
		areaLaunch.reset();
		areaLaunch.startTile = character.tileCoord;
		areaLaunch.refresh();
		showUI();
	}
	
	/// <summary>
	/// Call when the skill is unselected.
	/// </summary>
	public override void unselected(){
		hideUI();
		base.unselected();
		// The preview trap is hidden but kept, so it can be used again on the next selection.
		rollOverTrap.hide();
		base.end();
	}
	
	/// <summary>
	/// Gets the notification.
	/// </summary>
	public override void getNotification(){
		UINotification.add(TextManager.GetText("skill_info_choose_tile"));
	}
	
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
		//trap already exists?
		if(Singleton<FightManager>.Instance.getTrap(dest) != null) return false;
		//check the area
		foreach(TileAreaNode node in areaLaunch.allowedTiles){
			if(node.position == dest) return true;
		}
		return false;
	}
	
	#endregion
	
	#region action
	
	/// <summary>
	/// Shows the roll over.
	/// </summary>
	public override void showRollOver(Vector3 tile){
		//don't show on yourself
		if(tile == areaLaunch.startTile) return;
		//show the new sprite
		rollOverTrap.show();
		rollOverTrap.teleport(tile);
	}
	
	/// <summary>
	/// Call when the player click on this tile.
	/// </summary>
	/// <param name="dest">Destination.</param>
	public override bool onClick(Vector3 dest){
		if(!base.onClick(dest)) return false;
		//is your own skill ?
		if(rollOverTrap.tileCoord == dest){
			//launch the action! 
			Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
			use();
		}
		return true;
	}
	
	/// <summary>
	/// Use the skill.
	/// </summary>
	public override bool use(){
		if(!base.use()) return false;
		//create the trap at the position of the rollover
		var hexaTrap = createTrap();
		hexaTrap.teleport(rollOverTrap.tileCoord);
		Singleton<FightManager>.Instance.addTrap(hexaTrap);
		//hide un-used rollovertrap
		rollOverTrap.hide();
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
		foreach(TileAreaNode node in areaLaunch.allowedTiles){
			// The same checks as clicking are used, so no occupied or unseen tile is highlighted.
			if(!isAllowedUpdate(node.position)) continue;
			Singleton<Library>.Instance.prefabsAttack[index].setType(HexaBG.Type.Buff);
			Singleton<Library>.Instance.prefabsAttack[index].teleport(node.position);
			Singleton<Library>.Instance.prefabsAttack[index].show();
			index++;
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
			// Every prefab is hidden, since showUI does not record how many it used.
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
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID));
	}
	
	#endregion
}
