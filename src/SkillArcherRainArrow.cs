using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Skill archer rain arrow.
/// </summary>
[System.Serializable]
public class SkillArcherRainArrow : SkillAttackArcher {
	[System.NonSerialized]
	[DoNotSerialize]public TileArea areaArrow;
	/// <summary>
	/// The grid to see the area.
	/// </summary>
	[System.NonSerialized]
	[DoNotSerialize]public HexaBG[] grid;
	/// <summary>
	/// The radius.
	/// </summary>
	public int radius = 1;
	/// <summary>
	/// The percent damages per shot.
	/// </summary>
	public int percentDamagesPerShot = 100;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="SkillArcherRainArrow"/> class.
	/// </summary>
	public SkillArcherRainArrow (){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}
	
	/// <summary>
	/// Inits the values.
	/// </summary>
	public override void initSkill(){
		getAttackData();
		// Every target in the area takes this percent, 100 by default.
		percentDamages = percentDamagesPerShot;
		base.initSkill();
		//area
		areaArrow = new TileArea();
		areaArrow.startTile = character.tileCoord;
		areaArrow.algo = TileArea.Algo.NoDiagonals;
		areaArrow.walkable = TileArea.Walkable.Both;
		areaArrow.areaRange = radius;
		// The centre tile is included, so with radius 1 the area holds 7 tiles: the centre and 6
		// neighbours.
		areaArrow.returnStart = true;
		//create the grid
		grid = new HexaBG[7];//center + 6 arrows
		for(int i=0; i < 7; i++){
			var obj = GameObject.Instantiate(Singleton<Library>.Instance.prefabTileBG) as GameObject;
			var hexaBG = obj.GetComponent<HexaBG>();
			hexaBG.transform.parent = Singleton<UILayer>.Instance.transform;
			tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
			// The sorting order draws the grid above other sprites.
			sprite.SortingOrder = 10;
			hexaBG.initSprite();
			hexaBG.hide();
			grid[i] = hexaBG;
		}
	}

	/// <summary>
	/// Call when the skill is selected.
	/// </summary>
	public override void selected(){
		base.selected();
		focus();
		start();
	}
	
	/// <summary>
	/// Call when the skill is unselected.
	/// </summary>
	public override void unselected(){
		base.unselected();
		end();
	}
	
	/// <summary>
	/// Gets the notification.
	/// </summary>
	public override void getNotification(){
		UINotification.add(TextManager.GetText("skill_info_choose_area"));
	}

	/// <summary>
	/// Shows the roll over.
	/// </summary>
	public override void showRollOver(Vector3 tile){
		//don't show on yourself
		if(tile == areaArrow.startTile) return;
		//area
		areaArrow.reset();
		// The area moves to follow the hovered tile; the old grid is hidden before the new one is
		// drawn.
		areaArrow.startTile = tile;
		areaArrow.refresh();
		hideUI();
		showUI();
	}

	/// <summary>
	/// Call when the player click on this tile.
	/// </summary>
	/// <param name="dest">Destination.</param>
	public override bool onClick(Vector3 dest){
		// A click with no valid target does nothing. It always returns false, so the base click
		// handling is never reached.
		if(hasTarget()){
			//start combat
			launchSkill(dest);
		}
		return false;
	}

	/// <summary>
	/// Starts the attack.
	/// </summary>
	public override void startAttack(){
		/*skill sound*/
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_half_hailofarrows", character.gameObject);
		base.startAttack();
	}
	
	/// <summary>
	/// Shows the ui.
	/// </summary>
	public override bool showUI(){
		//check
		if(!base.showUI()) return false;
		//not visible
		int index = 0;
		foreach(TileAreaNode node in areaArrow.allowedTiles){
			//out of the map
			if(TileUtils.isOutOfLimit(node.position)) continue;
			//not in fov
			if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, node.position)) continue;
			//extra UI lifebar (avoid the red grid under a unit)
			HexaBattleUnit unit = UnitsManager.getCharacterAtTileNotDead(node.position);
			if(unit != null){
				//target if is enemy or friendly fire
				if(!character.team.isAlly(unit.team) || friendlyFire){
					//check immune
					if(unit.isTargetable()){
						refreshUItarget(unit, character.tileCoord, HexaUIUnitSocle.Style.Attackable);//force in range
					}
				}
			}
			// Tiles outside the map or out of sight take no grid slot.
			grid[index].setType(HexaBG.Type.RollOverAttack);
			grid[index].teleport(node.position);
			grid[index].show();
			
			index++;
		}
		return true;
	}
	
	/// <summary>
	/// Shows the target ui.
	/// </summary>
	public override bool showTargetUI(){
		// The normal target UI is turned off, because showUI marks targets itself.
		return false;
	}

	/// <summary>
	/// Whether you can show a tile with rollover grid (showUI / hideUI).
	/// </summary>
	public override bool canShowUITile(Vector3 position){
		//out of the map
		if(TileUtils.isOutOfLimit(position)) return false;
		//not in fov
		if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, position)) return false;
		return true;
	}
	
	/// <summary>
	/// Hides the ui.
	/// </summary>
	public override bool hideUI(){
		//check
		if(!base.hideUI()) return false;
		//hide
		foreach(HexaBG grid in this.grid){
			// Every slot is hidden, since showUI may have used fewer than 7.
			grid.hide();
		}
		return true;
	}

	/// <summary>
	/// Gets the targets unit.
	/// </summary>
	/// <returns>The targets unit.</returns>
	public override List<HexaBattleUnit> getTargetsUnit(Vector3 startPos, Vector3 pos){
		List<HexaBattleUnit> targets = new List<HexaBattleUnit>();
		//check allowed area
		foreach(TileAreaNode node in areaArrow.allowedTiles){
			//not in fov
			if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, node.position)) continue;
			//check if have unit
			HexaBattleUnit unit = UnitsManager.getCharacterAtTileNotDead(node.position);
			if(unit != null){
				//friendly fire
				if(!character.team.isAlly(unit.team) || friendlyFire){
					//check immune
					if(!unit.isTargetable()) continue;
					targets.Add(unit);
				}
			}
		}
		// Targets are ordered by distance from the archer, so the nearest is attacked first; equal
		// distances keep the order of the area.
		List<HexaBattleUnit> orderedTargetList =  targets.OrderBy(t => {
			//order by the distance from the character
			float dist = TileUtils.getDistance(character.tileCoord, t.tileCoord);
			return dist;
		}).ToList();
		return orderedTargetList;
	}
	
	/// <summary>
	/// Whether you have at least 1 target in your zone.
	/// </summary>
	public override bool hasTarget(){
		foreach(TileAreaNode node in areaArrow.allowedTiles){
			//not in fov
			if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, node.position)) continue;
			//check if unit
			HexaBattleUnit unit = UnitsManager.getCharacterAtTileNotDead(node.position);
			// Dead or missing units are skipped; the same rules apply as in getTargetsUnit.
			if(unit == null) continue;
			//check immune
			if(!unit.isTargetable()) continue;
			//enemy or friendlyfire
			if(!character.team.isAlly(unit.team) || friendlyFire){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Whether tile is real attack
	/// </summary>
	public override bool isAllowedAttack(Vector3 tile){
		// Checks the attack range area, not areaArrow: the centre must be beyond the minimum
		// range, in the team's view and, for ranged use, in the unit's own view.
		foreach(TileAreaNode node in area.allowedTiles){
			if(node.position == tile){
				// A tile at exactly the minimum range is refused.
				if(node.range <= getMinRange()) return false;
				if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, tile)) return false;
				//also need to see the tile
				if(isRange() && !fov.isInFOV(tile)) return false;
				return true;
			}
		}
		return false;
	}

	#region ModelView
	
	/// <summary>
	/// Gets the description.
	/// </summary>
	public override string getDescription(){
		// With no ammo, the out of ammo message is shown.
		if(getAmmo() == 0){
			return SkillLibrary.parseText(SkillLibrary.getDisableMsg(SkillLibrary.DISABLE_MSG.OUT_OF_AMMO));
		} else {
			return SkillLibrary.parseText(SkillLibrary.getDescription(skillID));
		}
	}

	#endregion
}
