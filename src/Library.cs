/*
 * Keeps prefab references for units, buffs, skills, effects, projectiles, hits and tile overlays,
 * and builds the runtime tile objects used during a battle. initPrefab must run after the battle
 * map sizes are known and the units list is filled: it creates one background tile per map cell,
 * fixed pools of move arrows and attack tiles, a single tile-option object and one info marker per
 * unit. The lookup methods then map a tile coordinate to its grid tile and a character to its info
 * marker.
 */
using UnityEngine;

public class Library : Singleton<Library> {
    // ========================================================
    // USER
    // ========================================================

    // PREFABS - UNITS
    public GameObject prefabUnits;
    public GameObject prefabUIUnits;
	public GameObject prefabUIUnitsSocle;
	public GameObject prefabUIUnitsBuffArmor;
	public GameObject prefabUIUnitsBuffStun;	
	public GameObject prefabUIUnitsBuffSleep;
	public GameObject prefabUIUnitsBuffBleeding;
	public GameObject prefabUIUnitsBuffConfuse;
	public GameObject prefabUIUnitsBuffStandardBearerBonus;
	public GameObject prefabUIUnitsBuffCrippling;
	public GameObject prefabUIUnitsBuffDazzle;
	public GameObject prefabUIUnitsBuffWeakness;
	public GameObject prefabUIUnitsBuffPoison;
	public GameObject prefabUIUnitsBuffGuard;
	public GameObject prefabUIUnitsBuffVigilance;
	public GameObject prefabUIUnitsBuffProtection;
	public GameObject prefabUIUnitsBuffBannerStrenght;
	public GameObject prefabUIUnitsBuffBannerProt;
	public GameObject prefabUIUnitsBuffEagleScout;
	public GameObject prefabUIUnitsBuffAgility;
	public GameObject prefabUIUnitsBuffPact;

    // PREFABS - SKILLS
    public GameObject prefabSkillPaladinShield;
    public GameObject prefabSkillArcherWatchTower;
    public GameObject prefabSkillAlchemistTrapBomb;
    public GameObject prefabSkillStandardBearerDamage;
    public GameObject prefabSkillStandardBearerProt;
    public GameObject prefabSkillStandardBearerMove;
    public GameObject prefabSkillScoutEagle;
    public GameObject prefabSkillScoutTrapDazzle;
    public GameObject prefabSkillScoutTrapWeak;
    public GameObject prefabSkillMageWall;
    public GameObject prefabSkillMageTeleportGhost;
	public GameObject prefabSkillGuard;
	public GameObject prefabSkillVigilance;
    
    // PREFABS - PARTICULES
    public GameObject prefabFXDeath;
    public GameObject prefabFXRestore;
	public GameObject prefabFXTexte;
    public GameObject prefabFXPower;
    public GameObject prefabFXSmokePuff;
    public GameObject prefabFXVoice;
    public GameObject prefabFXRez;
    public GameObject prefabFXPA;

    // PREFABS - PROJECTILE
    public GameObject prefabProjectileArrow;
    public GameObject prefabProjectileFireBall;
    public GameObject prefabProjectileBoomerang;
    public GameObject prefabProjectileDagger;
    public GameObject prefabProjectileAxe;
    public GameObject prefabProjectileBomb;
    public GameObject prefabProjectileWind;

    // PREFABS - PARTICULES - HIT
    public GameObject prefabHitSimple;
    public GameObject prefabHitSimpleSlash;
    public GameObject prefabHitExplosionBombe;
    public GameObject prefabHitSlash;

    // PREFABS - OVERLAY
    public GameObject prefabTileBG;
    public GameObject prefabTileBorder;
    public GameObject prefabTileArrow;
    public GameObject prefabShadow;

	public GameObject prefabTileOption;
    public GameObject prefabTileInfo;


    // ARRAY HEXA
    [System.NonSerialized]
    public HexaBG[,] prefabsGrid;

    /// <summary>
    /// These runtime arrays, like prefabsGrid, are built by initPrefab and are not serialized, so
    /// they are null until it runs and again after reset.
    /// </summary>
    [System.NonSerialized]
    public IsoArrow[] prefabsArrowMove;
    [System.NonSerialized]
    public HexaBG[] prefabsAttack;
	[System.NonSerialized]
	public HexaTileOption prefabTileOptions;
    [System.NonSerialized]
    public HexaInfo[] prefabsInfo;

    public Library() {
    }

    // reset ------------------ reset
    public void reset() {
        this.prefabsGrid = null;

        this.prefabsArrowMove = null;
        this.prefabsAttack = null;
        this.prefabsInfo = null;
		prefabTileOptions = null;
    }

    //Awake
    void Awake() {
    }

    //method
    public void initPrefab() {
        // MAP
        var foldersMaxI = (int)Singleton<BattleData>.Instance.realMapSize.x;
        // The grid is sized from BattleData.realMapSize, so BattleData.initData must have run
        // first; a 12 by 8 map makes 96 tiles.
        var foldersMaxJ = (int)Singleton<BattleData>.Instance.realMapSize.y;

        this.prefabsGrid = new HexaBG[foldersMaxI, foldersMaxJ];

        for (int i = 0; i < foldersMaxI; i++) {
            for (int j = 0; j < foldersMaxJ; j++) {
                var position = new Vector3(i, j, 0);

                // new
                var selected = (GameObject)Object.Instantiate(this.prefabTileBG);
                HexaBG hexaBG = selected.GetComponent<HexaBG>();
                // Grid tiles live under the UI layer and stay active, unlike the pooled arrows and
                // attack tiles.
                hexaBG.transform.parent = Singleton<UILayer>.Instance.transform;
                hexaBG.gameObject.SetActive(true);
                tk2dSprite sprite = selected.GetComponent<tk2dSprite>();
                // Sorting orders layer the overlays: grid tiles 10, attack tiles 30, arrows 50 and
                // info markers 60, higher drawing in front.
                sprite.SortingOrder = 10;

                hexaBG.initSprite();
                // Cells outside the playable limit get type None, all others start as Void, and
                // oldType starts equal to the current type.
                if (TileUtils.isOutOfLimit(position))
                    hexaBG.setType(HexaBG.Type.None);
                else
                    hexaBG.setType(HexaBG.Type.Void);
                hexaBG.oldType = hexaBG.currentType;
                hexaBG.teleport(position);

                // add
                this.prefabsGrid[i, j] = hexaBG;
            }
        }

        // ARROW
        int max = 20;
        // A fixed pool of 20 arrows, created inactive at the layer origin for later reuse.
        this.prefabsArrowMove = new IsoArrow[max];

        for (int i = 0; i < max; i++) {
            var arrowPrefab = (GameObject)Object.Instantiate(this.prefabTileArrow);
            IsoArrow isoArrow = arrowPrefab.GetComponent<IsoArrow>();
            isoArrow.transform.parent = Singleton<UILayer>.Instance.transform;
            isoArrow.transform.localPosition = new Vector3(0, 0, 0);
            isoArrow.gameObject.SetActive(false);
            tk2dSprite sprite = arrowPrefab.GetComponent<tk2dSprite>();
            sprite.SortingOrder = 50;

            this.prefabsArrowMove[i] = isoArrow;
        }

        // ATTACK
        max = 200;
        // 200 attack tiles are pooled the same way, inactive and without a position.
        this.prefabsAttack = new HexaBG[max];

        for (int i = 0; i < max; i++) {
            // new
            var selected = (GameObject)Object.Instantiate(this.prefabTileBG);
            HexaBG hexaBG = selected.GetComponent<HexaBG>();
            hexaBG.transform.parent = Singleton<UILayer>.Instance.transform;
            hexaBG.gameObject.SetActive(false);

            hexaBG.initSprite();

            tk2dSprite sprite = selected.GetComponent<tk2dSprite>();
            sprite.SortingOrder = 30;
            // add
            this.prefabsAttack[i] = hexaBG;
        }

        // Tiledoption
        var obj = (GameObject)Object.Instantiate(prefabTileOption);
        HexaTileOption optionTile = obj.GetComponent<HexaTileOption>();
        optionTile.transform.parent = Singleton<UIForeGroundLayer>.Instance.transform;
        // The single tile-option object sits on the foreground layer at z -5, not on the UI layer
        // used by the other overlays.
        optionTile.transform.localPosition = new Vector3(0, 0, -5);
        prefabTileOptions = optionTile;

        // INFO
        this.prefabsInfo = new HexaInfo[Singleton<UnitsManager>.Instance.listUnits.Count];

        // One info marker per unit, stored in listUnits order and tied to the unit's character;
        // the array length is fixed when this runs, so units added later have no marker.
        int cpt = 0;
        foreach (Unit unit in Singleton<UnitsManager>.Instance.listUnits) {

            var objInfo = (GameObject)Object.Instantiate(prefabTileInfo);
            HexaInfo hexaInfo = objInfo.GetComponent<HexaInfo>();
            hexaInfo.transform.parent = Singleton<UILayer>.Instance.transform;
            hexaInfo.transform.localPosition = new Vector3(0, 0, 0);
            hexaInfo.character = unit.getCharacter();
            hexaInfo.gameObject.SetActive(false);

            hexaInfo.sprite.SortingOrder = 60;

            this.prefabsInfo[cpt] = hexaInfo;

            cpt++;
        }
    }

    // HEXA BG
    public HexaBG getHexaBgTile(Vector3 tile) {
        // Coordinates are truncated toward zero by the int casts, so (3.7, 2.2) reads cell [3, 2]
        // and -0.5 reads 0; anything outside the grid returns null.
        int gridI = (int)tile.x;
        int gridJ = (int)tile.y;
        // Bounds come from realMapSize, which must still match the grid built by initPrefab.
        int foldersMaxI = (int)Singleton<BattleData>.Instance.realMapSize.x;
        int foldersMaxJ = (int)Singleton<BattleData>.Instance.realMapSize.y;
        if (gridI >= 0 && gridI < foldersMaxI && gridJ >= 0 && gridJ < foldersMaxJ) {
            return this.prefabsGrid[gridI, gridJ];
        }

        return null;
    }

    //
    public HexaInfo getHexaInfo(HexaBattleUnit unit) {
        // Linear search by character reference; returns null when no marker holds this unit.
        foreach (HexaInfo info in prefabsInfo) {
            if (info.character == unit)
                return info;
        }

        return null;
    }
}
