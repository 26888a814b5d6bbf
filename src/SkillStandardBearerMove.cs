/*
 * Places a move banner on a tile next to the character. initSkill builds a preview banner and a
 * range-1 area, selected recentres the area and highlights its allowed tiles, and hovering moves
 * the preview. A click on the preview's tile switches to the skill-using state and calls use. use
 * instantiates a separate banner at that tile, registers it with FightManager, hides the preview
 * and unselects the skill after 0.30 seconds.
 */
using UnityEngine;

[System.Serializable()]
public class SkillStandardBearerMove : Skill {

	public SkillStandardBearerMove(){
		isSkill = true;
		nbTurnCouldown = 3;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	[System.NonSerialized]
	[DoNotSerialize]
	public HexaBannerMove rollOverBanner;

	[System.NonSerialized]
	[DoNotSerialize]
	public TileArea areaLaunch;

	/// <summary>
	/// Static and shared by all instances; here it only feeds the description.
	/// </summary>
	public static int move = 1;
	
	public override void initSkill(){
		base.initSkill();
		rollOverBanner = createBanner();
		
		areaLaunch = new TileArea();
		areaLaunch.startTile = character.tileCoord;
		areaLaunch.algo = TileArea.Algo.NoDiagonals;
		// This area uses WalkableCharacterNotObstacle, where the damage and protection banners use
		// BothOnlyCharacter.
		areaLaunch.walkable = TileArea.Walkable.WalkableCharacterNotObstacle;
		areaLaunch.areaRange = 1;
		areaLaunch.returnStart = false;
		
	}
	
	public HexaBannerMove createBanner(){
		GameObject g = UnityEngine.Object.Instantiate(Singleton<Library>.Instance.prefabSkillStandardBearerMove) as GameObject;
		HexaBannerMove banner = g.GetComponent<HexaBannerMove>();
		
		g.transform.parent = Singleton<BattleLayer>.Instance.transform;
		
		banner.character = character;
		banner.radius = 1;
		
		return banner;
	}
	
	public override void selected(){
		focus();
		start();
		base.selected();
		
		areaLaunch.reset();
		areaLaunch.startTile = character.tileCoord;
		areaLaunch.refresh();
		
		showUI();
	}
	
	public override void unselected(){
		hideUI();
		base.unselected();
		rollOverBanner.hide();
		end();
	}
	
	public override void getNotification(){
		UINotification.add(TextManager.GetText("skill_info_choose_tile"), -1);
	}
	
	public override bool isAllowedUpdate(Vector3 dest){
		if (!Singleton<UnitsManager>.Instance.isInFOV(character.team, dest)){
			return false;
		}
		
		// Unlike the damage and protection banners, an unwalkable tile is never accepted here,
		// even if a unit stands on it; the tile must be walkable and lie in areaLaunch.
		if (!TileUtils.isWalkable(dest)){
			return false;
		}
		foreach(TileAreaNode node in areaLaunch.allowedTiles){
			if (node.position == dest){
				return true;
			}
		}
		
		return false;
	}
	
	public override void showRollOver(Vector3 tile){
		// Hovering the character's own tile leaves the preview where it was.
		if (tile == areaLaunch.startTile){
			return;
		}
		rollOverBanner.show();
		rollOverBanner.teleport(tile);
	}
	
	public override bool onClick(Vector3 dest){
		if (!base.onClick(dest)){
			return false;
		}
		
		// Only a click on the last hovered tile uses the skill; other clicks return true and do
		// nothing.
		if (rollOverBanner.tileCoord == dest){
			Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
			use();
		}
		
		return true;
	}
	
	public override bool use(){
		if (!base.use()){
			return false;
		}
		HexaBannerMove banner = createBanner();
		banner.teleport(rollOverBanner.tileCoord);
		Singleton<FightManager>.Instance.addBanner(banner);
		rollOverBanner.hide();
		Singleton<SkillManager>.Instance.unselectSkill(0.30f);
		return true;
	}
	
	public override bool showUI(){
		if (!base.showUI()){
			return false;
		}
		int nbPrefabs = 0;
		foreach(TileAreaNode node in areaLaunch.allowedTiles){
			if (!isAllowedUpdate(node.position)){
				continue;
			}
			
			Singleton<Library>.Instance.prefabsAttack[nbPrefabs].setType(HexaBG.Type.Buff);
			Singleton<Library>.Instance.prefabsAttack[nbPrefabs].teleport(node.position);
			Singleton<Library>.Instance.prefabsAttack[nbPrefabs].show();
			nbPrefabs++;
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
		return true;
	}
	
	public override string getDescription(){
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {move});
	}
}
