/*
 * Places a damage banner on a tile next to the character. initSkill creates one preview banner and
 * a range-1 area around the character; selected recentres that area and highlights its allowed
 * tiles, and hovering moves the preview. A click on the preview's tile switches the battle to the
 * skill-using state and calls use. use instantiates a separate banner there, registers it with
 * FightManager, hides the preview, plays a sound and unselects the skill after 0.30 seconds.
 */
using UnityEngine;

[System.Serializable()]
public class SkillStandardBearerDamage : Skill {

	public SkillStandardBearerDamage(){
		isSkill = true;
		nbTurnCouldown = 3;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	[System.NonSerialized]
	[DoNotSerialize]
	public HexaBannerDamage rollOverBanner;

	[System.NonSerialized]
	[DoNotSerialize]
	public TileArea areaLaunch;

	/// <summary>
	/// Static, so every instance shares it; here it only feeds the description.
	/// </summary>
	public static int damage = 2;

	public override void initSkill(){
		base.initSkill();
		// The preview banner lives as long as the skill; use makes separate banners for placement.
		rollOverBanner = createBanner();

		areaLaunch = new TileArea();
		areaLaunch.startTile = character.tileCoord;
		areaLaunch.algo = TileArea.Algo.NoDiagonals;
		areaLaunch.walkable = TileArea.Walkable.BothOnlyCharacter;
		areaLaunch.areaRange = 1;
		areaLaunch.returnStart = false;
		
	}

	/// <summary>
	/// Instantiates a new banner object on every call, parented to the battle layer, bound to this
	/// character with radius 1.
	/// </summary>
	public HexaBannerDamage createBanner(){
		GameObject g = UnityEngine.Object.Instantiate(Singleton<Library>.Instance.prefabSkillStandardBearerDamage) as GameObject;
		HexaBannerDamage banner = g.GetComponent<HexaBannerDamage>();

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

		// A tile passes if it is walkable or holds a living unit, so occupied tiles can still take
		// a banner; it must also lie in areaLaunch.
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

		// Acts only when the click lands on the last hovered tile; any other click still returns
		// true without using the skill.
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
		HexaBannerDamage banner = createBanner();
		banner.teleport(rollOverBanner.tileCoord);
		Singleton<FightManager>.Instance.addBanner(banner);
		rollOverBanner.hide();
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_melic_strength_banner", this.character.gameObject);
		Singleton<SkillManager>.Instance.unselectSkill(0.30f);

		return true;
	}

	public override bool showUI(){
		if (!base.showUI()){
			return false;
		}
		int nbPrefabs = 0;
		foreach(TileAreaNode node in areaLaunch.allowedTiles){
			// Reuses isAllowedUpdate so the highlighted tiles match what a click may use.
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
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {damage});
	}
}
