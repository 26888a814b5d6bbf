/*
 * Places a protection banner carrying the block value on a tile next to the character. initSkill
 * makes one preview banner and a range-1 area; selected recentres the area on the character and
 * highlights the tiles isAllowedUpdate accepts, and hovering moves the preview. A click on the
 * preview's tile switches to the skill-using state and runs use. use instantiates another banner
 * at that tile, registers it with FightManager, hides the preview, plays a sound and unselects
 * after 0.30 seconds.
 */
using UnityEngine;

[System.Serializable()]
public class SkillStandardBearerProt : Skill {

	public SkillStandardBearerProt(){
		isSkill = true;
		nbTurnCouldown = 3;
		nbMaxUseTurn = 1;
		unfocusUnit = true;

		mustInteractWithBattle = true;
	}
	
	[System.NonSerialized]
	[DoNotSerialize]
	public HexaBannerProt rollOverBanner;
	
	[System.NonSerialized]
	[DoNotSerialize]
	public TileArea areaLaunch;
	
	/// <summary>
	/// Static and shared by all instances; written into each banner by createBanner and shown in
	/// the description.
	/// </summary>
	public static int block = 4;

	public override void initSkill(){
		base.initSkill();
		rollOverBanner = createBanner();
		
		areaLaunch = new TileArea();
		areaLaunch.startTile = character.tileCoord;
		areaLaunch.algo = TileArea.Algo.NoDiagonals;
		areaLaunch.walkable = TileArea.Walkable.BothOnlyCharacter;
		areaLaunch.areaRange = 1;
		areaLaunch.returnStart = false;
		
	}
	
	public HexaBannerProt createBanner(){
		GameObject g = UnityEngine.Object.Instantiate(Singleton<Library>.Instance.prefabSkillStandardBearerProt) as GameObject;
		HexaBannerProt banner = g.GetComponent<HexaBannerProt>();
		
		g.transform.parent = Singleton<BattleLayer>.Instance.transform;
		
		banner.character = character;
		banner.radius = 1;
		// Every banner, preview included, gets the block value when it is created, so later
		// changes to block reach only banners made afterwards.
		banner.changeValue(block);
		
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
		
		// Occupied tiles pass even when not walkable, as long as they lie in areaLaunch and in the
		// team's field of view.
		if (!TileUtils.isWalkable(dest) && UnitsManager.getCharacterAtTileNotDead(dest) == null){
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
		// The character's own tile never moves the preview.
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
		
		// A click on any tile but the last hovered one returns true without using the skill.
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
		HexaBannerProt banner = createBanner();
		banner.teleport(rollOverBanner.tileCoord);
		Singleton<FightManager>.Instance.addBanner(banner);
		rollOverBanner.hide();
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_melic_protec_banner", this.character.gameObject);
		// Unselected after 0.30 seconds rather than at once.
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
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {block});
	}
}
