/*
 * Builds and shows the in-game minimap window for the current quest. initMap clears any earlier
 * map and fills the eight numbered floor steps and the necropolis step from the floor store. It
 * then creates one tile per quest tileset, plus red tiles for blocked positions, along with
 * building and exit icons and roads between linked neighbours. Each time the map is shown, open
 * decides which tiles, roads, icons and quest markers are active and places the hero marker. The
 * tiles, roads and icons lists are the state these two share, so initMap (run by setState
 * InitGame) must come before open; getPosition turns grid coordinates into screen offsets.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIMap : UIWindow
{
    /// <summary>
    /// Picks the sprite, mirroring and offset that getWorldRoadName gives a road piece; NONE
    /// matches no case and leaves the prefab as instantiated.
    /// </summary>
    public enum AREA_ROADS
    {
        NONE,
        DIAG_LEFT_HALF,
        DIAG_LEFT_FULL,
        DIAG_RIGHT_HALF,
        DIAG_RIGHT_FULL,
        UP
    }

    public GameObject prefabTile;
    public GameObject prefabRoad;
    public GameObject prefabIcon;
    public GameObject container;
    public UILabel floor;
    public UILabel floorworld;
    public UIMapStep floor1;
    public UIMapStep floor2;
    public UIMapStep floor3;
    public UIMapStep floor4;
    public UIMapStep floor5;
    public UIMapStep floor6;
    public UIMapStep floor7;
    public UIMapStep floor8;
    public UIMapStep floorNecropolis;
    public UIMapIcon hero;
    public GameObject prefabStepRoad;
    /// <summary>
    /// Marker that open places over the current floor's step.
    /// </summary>
    public UISprite heroArea;

    /// <summary>
    /// Filled by initMap through createTileset, createIcon and the road loop, read by open and
    /// refresh, and emptied by clean; the hero marker is not in icons.
    /// </summary>
    public List<UIMapTile> tiles = new List<UIMapTile>();
    public List<UIMapRoad> roads = new List<UIMapRoad>();
    public List<UIMapIcon> icons = new List<UIMapIcon>();

    /// <summary>
    /// Reacts to the world-map state: a new game rebuilds the map and hides it, the end of the map
    /// hides it, and opening runs open; any other state changes nothing.
    /// </summary>
    public void setState(WorldMapState.State state)
    {
        switch (state)
        {
            case WorldMapState.State.InitGame:
                initMap();
                gameObject.SetActive(false);
                break;
            case WorldMapState.State.EndMap:
                gameObject.SetActive(false);
                break;
            case WorldMapState.State.MapOpen:
                open();
                break;
        }
    }

    /// <summary>
    /// Switches input handling to the map interface after the base window has started showing.
    /// </summary>
    public override void show(UIWindow.WORLDUI_ANCHOR anchor, float delay)
    {
        base.show(anchor, delay);
        ControllersManager.Instance.setInterfaces(ControllersManager.UserInterface.InGameMap);
    }

    /// <summary>
    /// Destroys every child of container, which holds the hero marker and all tiles with their
    /// roads and icons, then empties the lists so they hold no references to destroyed components.
    /// </summary>
    private void clean()
    {
        foreach (Transform child in container.transform)
        {
            Destroy(child.gameObject);
        }

        this.tiles.Clear();
        this.roads.Clear();
        this.icons.Clear();
    }

    public void initMap()
    {
        clean();

        if (WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Necropolis)
        {
            floor.text = TextManager.GetText("story_step_necropolis");
            floorworld.text = TextManager.GetText("story_step_necropolis");
        }
        else
        {
            floor.text = StringUtils.Format(TextManager.GetText("story_step"), WorldFloorStore.GetInstance().floorCurrent).ToUpper();
            floorworld.text = StringUtils.Format(TextManager.GetText("story_step"), WorldFloorStore.GetInstance().floorCurrent).ToUpper();
        }

        // The model floor list is read by position, so it needs at least eight entries; UI step n
        // is paired with model entry n-1.
        List<UIMapStep> floorUI = this.getFloors();
        List<WorldFloor> floorModel = WorldFloorStore.GetInstance().getFloors();
        int idxFloor = 0;
        foreach (UIMapStep floortmp in floorUI)
        {
            floortmp.worldFloor = floorModel[idxFloor];
            floortmp.setup();
            idxFloor++;
        }
        floorNecropolis.worldFloor = WorldFloorStore.GetInstance().floorNecropolis;
        floorNecropolis.setup();

        // The hero marker is made directly in container rather than through createIcon, so it
        // stays out of the icons list and open positions it itself.
        var tmpobj = NGUITools.AddChild(container, prefabIcon);
        tmpobj.transform.parent = container.transform;
        tmpobj.transform.localScale = Vector3.one;
        this.hero = tmpobj.GetComponent<UIMapIcon>();
        this.hero.changeType(UIMapIcon.TYPE.HERO);

        // Blocked positions get a tile with no tileset; such tiles keep a null step, which open
        // skips for hEvents.
        if (WorldConfig.revealMinimapBlocked == true)
        {
            Quest quest = WorldFloorStore.GetInstance().currentQuest;
            foreach (Vector3 pos in quest.blockedPos)
            {
                var posTileCoords = Quest.getTilesetCoords(pos);

                var origo = this.getPosition(posTileCoords);

                var tileUI = this.createTileset(origo);
                tileUI.disable();
            }
        }

        foreach (HexaTileset tileset in TilesetStore.GetInstance().tilesets)
        {
            // A tileset with index -1 belongs to no quest step and gets no tile.
            if (tileset.questPatternIndex == -1)
                continue;

            Vector3 origo = this.getPosition(tileset.coords);

            UIMapTile tileUI = this.createTileset(origo);
            // changeTileset runs refresh, which sets tileUI.step from questPatternIndex; the reads
            // of tileUI.step below depend on it having run first.
            tileUI.changeTileset(tileset);

            // A range-1 area around the tileset yields its neighbouring nodes in allowedTiles,
            // each carrying the direction from this tileset that the road sprite uses.
            HexaTilesetArea area = new HexaTilesetArea();
            area.startPos = tileset.startPos;
            area.startCoord = tileset.coords;
            area.areaRange = 1;
            area.refresh();

            // End steps get an exit icon in addition to any building icons added next.
            if (tileUI.step.isEndStep == true)
            {
                UIMapIcon icon = this.createIcon(tileUI);
                icon.changeTileset(tileset);
                icon.changeType(EventLibrary.BUILDING.EXIT);
            }

            // Each building event adds its own icon; the tile's icon field ends up pointing at the
            // last one created.
            foreach (HexaEvent hEvent in tileUI.step.hEvents)
            {
                if ((hEvent is EventBuilding) == false)
                    continue;

                UIMapIcon icon = this.createIcon(tileUI);
                icon.changeTileset(tileset);
                icon.changeType(((EventBuilding)hEvent).getBuilding());
            }

            foreach (HexaTilesetAreaNode allowTile in area.allowedTiles)
            {
                HexaTileset tilesetTo = TilesetStore.GetInstance().getHexaTilesetByCoords(allowTile.coords);

                if (tilesetTo == null)
                    continue;

                // getStepByCoord runs after the null check on tilesetTo, so a missing neighbour
                // tileset is skipped before it is reached.
                QuestPatternStep stepTo = WorldFloorStore.GetInstance().currentQuest.getStepByCoord(tilesetTo.coords);

                if (tilesetTo.questPatternIndex == -1)
                    continue;

                // A road is drawn when either step lists the other among its roads, so a link
                // stored on only one side still shows.
                bool yop = false;
                foreach (QuestPatternStep r in tileUI.step.roads)
                {
                    if (r == WorldFloorStore.GetInstance().currentQuest.steps[tilesetTo.questPatternIndex])
                        yop = true;
                }
                foreach (QuestPatternStep r in stepTo.roads)
                {
                    if (r == tileUI.step)
                        yop = true;
                }

                if (yop == false)
                    continue;

                // The road is parented to the tile's road container at its origin; UIMapRoad.init
                // picks the sprite and pivot for the direction and leaves the road inactive until
                // open.
                var tmpRoadobj = NGUITools.AddChild(container, prefabRoad);
                tmpRoadobj.transform.parent = tileUI.contianerRoads.transform;
                tmpRoadobj.transform.localPosition = Vector3.zero;
                UIMapRoad road = tmpRoadobj.GetComponent<UIMapRoad>();
                road.init(tileset, tilesetTo, allowTile.neighboorRoom);
                this.roads.Add(road);
            }
        }
    }

    /// <summary>
    /// Places a new tile 14 units above the projected position, e.g. coords (2,1,0) project to
    /// (40,48,0) and land at (40,62,0); it hides the quest marker and records the tile, and the
    /// caller then sets its tileset or disables it.
    /// </summary>
    public virtual UIMapTile createTileset(Vector3 position)
    {
        GameObject obj = NGUITools.AddChild(container, prefabTile);
        obj.transform.parent = container.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = (position + new Vector3(0,14,0));

        UIMapTile tile = obj.GetComponent<UIMapTile>();
        tile.iconQuest.gameObject.SetActive(false);
        this.tiles.Add(tile);

        return tile;
    }

    /// <summary>
    /// Adds an icon under the tile's icon container and links the two both ways; a second icon on
    /// the same tile replaces the tile's icon reference, but both stay in icons.
    /// </summary>
    public virtual UIMapIcon createIcon(UIMapTile parent)
    {
        GameObject obj = NGUITools.AddChild(parent.containerIcons, prefabIcon);
        obj.transform.parent = parent.containerIcons.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;

        UIMapIcon icon = obj.GetComponent<UIMapIcon>();
        this.icons.Add(icon);

        icon.tile = parent;
        parent.icon = icon;

        return icon;
    }

    /// <summary>
    /// Recomputes visibility each time the map is shown and needs initMap to have built the lists
    /// first.
    /// </summary>
    public override void open()
    {
        HexaTileset currentTileset = TilesetStore.GetInstance().getHexaTileset(WorldMap.GetInstance().hero.tileCoord, true);
        // The hero marker sits on the raw projected position, without the 14-unit lift that tiles
        // get.
        this.hero.transform.localPosition = this.getPosition(currentTileset.coords);

        Vector3 heroTileCoords = currentTileset.coords;

        foreach (UIMapTile cTile in this.tiles)
        {
            // Blocked tiles have no step, so they are never flagged as the necropolis vortex.
            bool isNecro = false;
            if (cTile.step != null)
            foreach (HexaEvent anEvent in cTile.step.hEvents)
            {
                if (anEvent is EventNecropolisVortexStart)
                {
                    isNecro = true;
                    break;
                }
            }

            var compassmap = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_MAP);

            // A tile shows if any one of these holds: it is the vortex start, its tileset is
            // visible, the reveal-minimap setting is on, it is the end step, or the UNIQUE_MAP
            // item is in the bag. Blocked tiles have neither tileset nor step, so only the setting
            // or the item shows them.
            if (isNecro == true || (cTile.tileset != null && cTile.tileset.isVisible()) || WorldConfig.revealMinimap == true || (cTile.step != null && cTile.step.isEndStep == true) || (compassmap != null && compassmap.id != ItemLibrary.ITEM.EMPTY))
            {
                cTile.gameObject.SetActive(true);

                // The hero marker is activated when a shown tile matches the hero's tileset
                // coordinates; open never deactivates it.
                if (cTile.step != null && cTile.step.coords == heroTileCoords)
                    this.hero.gameObject.SetActive(true);

                foreach (UIMapRoad road in this.roads)
                {
                    road.gameObject.SetActive(true);

                    if (road.tilesetFrom == cTile.tileset || road.tilesetTo == cTile.tileset)
                        road.gameObject.SetActive(true);
                }

                // Tiles whose step has building events got an icon in initMap, so cTile.icon is
                // set; with several building events, the last one decides the icon.
                if (cTile.step != null)
                foreach (HexaEvent hEvent in cTile.step.hEvents)
                {
                    if ((hEvent is EventBuilding) == false)
                        continue;

                    cTile.icon.changeType(((EventBuilding)hEvent).getBuilding());
                }

                // The quest marker is reset, then set again by any current quest that points at
                // this tile.
                cTile.iconQuest.gameObject.SetActive(false);
                foreach (WorldFloorQuest wfq in WorldFloorStore.GetInstance().currentQuests)
                {
                    if (cTile.step == null)
                        continue;

                    // Floor ID 30 is the one getFloorCurrent maps to floorNecropolis, so quests
                    // into the necropolis mark the vortex tile.
                    if (isNecro && wfq.destination.floorID == 30)
                    {
                        cTile.iconQuest.gameObject.SetActive(true);
                        cTile.iconQuest.transform.localPosition = new Vector3(12, 33, 0);
                    }

                    // Quests to any other floor mark the end step's exit, unless the destination
                    // is the floor the hero is already on.
                    if (cTile.step.isEndStep == true && wfq.destination.floorID != 30)
                    {
                        foreach (HexaEvent hEvent in cTile.step.hEvents)
                        {
                            if (hEvent is EventExit && WorldFloorStore.GetInstance().getFloorCurrent().floorID != wfq.destination.floorID)
                            {

                                cTile.iconQuest.gameObject.SetActive(true);
                                cTile.iconQuest.transform.localPosition = new Vector3(12, 33, 0);
                            }
                        }
                    }

                    // A quest with a destination event marks the tile holding that event's
                    // position, leaving the marker where the prefab placed it.
                    if (wfq.evtDestination == null)
                        continue;

                    if (cTile.tileset == TilesetStore.GetInstance().getHexaTileset(wfq.evtDestination.position, true))
                        cTile.iconQuest.gameObject.SetActive(true);
                }
            }
            else
            {
                cTile.gameObject.SetActive(false);
            }

            // refresh runs for hidden tiles too, so their sprite and alpha stay current.
            cTile.refresh();
        }

        // Icons are handled after tiles, so a visible or forced icon can switch its tile back on
        // even when the tile test above hid it.
        foreach (UIMapIcon icon in this.icons)
        {
            bool ok = icon.tileset.isVisible();
            if (ok == true || icon.forceDisplay == true)
            {
                icon.tile.gameObject.SetActive(true);
                icon.gameObject.SetActive(true);
            }
            else
            {
                icon.gameObject.SetActive(false);
            }
        }

        UIMapStep floorStep = this.getFloorCurrent();
        // heroArea is placed 5 units above the parent of the current floor's step.
        heroArea.transform.localPosition = floorStep.transform.parent.transform.localPosition + new Vector3(0, 5, 0);
        
        foreach (UIMapStep mapStep in this.getFloors())
        {
            mapStep.refresh();
        }


        // base.open runs last, after every marker and tile has been set.
        base.open();
    }

    /// <summary>
    /// Reapplies sprite, depth and alpha on each tile without changing which tiles are active.
    /// </summary>
    public override void refresh()
    {
        base.refresh();

        foreach (UIMapTile tile in this.tiles)
        {
            tile.refresh();
        }
    }

    /// <summary>
    /// Returns the eight numbered steps in order; the necropolis step is not included.
    /// </summary>
    public List<UIMapStep> getFloors()
    {
        List<UIMapStep> floors = new List<UIMapStep>();
        floors.Add(floor1);
        floors.Add(floor2);
        floors.Add(floor3);
        floors.Add(floor4);
        floors.Add(floor5);
        floors.Add(floor6);
        floors.Add(floor7);
        floors.Add(floor8);
        return floors;
    }

    /// <summary>
    /// Maps the store's current floor number to its step; 30 selects the necropolis step, and any
    /// unlisted number falls back to floor1.
    /// </summary>
    public UIMapStep getFloorCurrent()
    {
        switch (WorldFloorStore.GetInstance().floorCurrent)
        {
            case 1: return this.floor1;
            case 2: return this.floor2;
            case 3: return this.floor3;
            case 4: return this.floor4;
            case 5: return this.floor5;
            case 6: return this.floor6;
            case 7: return this.floor7;
            case 8: return this.floor8;
            case 30: return this.floorNecropolis;
            default: return this.floor1;
        }

    }




    /// <summary>
    /// The hero marker starts pulsing once the show transition ends and stops before the base hide
    /// completes.
    /// </summary>
    protected override void showEnd()
    {
        base.showEnd();
        this.hero.open();
    }

    protected override void hideEnd()
    {
        this.hero.close();
        base.hideEnd();
    }

    /// <summary>
    /// Projects grid coordinates to isometric offsets: each x step moves 40 right and 16 up, each y
    /// step moves 40 left and 16 up. For (1,3,0), x = 40-120 = -80 and y = 16+48 = 64, giving
    /// (-80,64,0); z is ignored.
    /// </summary>
    public Vector3 getPosition(Vector3 coords)
    {
        return new Vector3(coords.x * 40 - coords.y * 40, coords.x * 16 + coords.y * 16, 0);
    }

    /// <summary>
    /// Creates a road piece under the given floor step and styles it by kind. Left kinds reuse the
    /// right sprites mirrored with a negative x scale, full kinds use the bigger sprite at twice
    /// the offset and 10 units lower, and UP is squashed to 0.6 height; the caller owns the
    /// returned object.
    /// </summary>
    public GameObject getWorldRoadName(UIMapStep step, UIMap.AREA_ROADS road)
    {
        GameObject res = Instantiate(prefabStepRoad) as GameObject;
        res.transform.parent = step.transform;
        UISprite uispr = res.GetComponent<UISprite>();

        switch (road)
        {
            case AREA_ROADS.DIAG_LEFT_HALF:
                uispr.spriteName = "road_region_diagonal";
                uispr.MakePixelPerfect();
                res.transform.localScale = new Vector3(-1.0f, 1, 1);
                res.transform.localPosition = new Vector3(-20, 0, 0);
                break;
            case AREA_ROADS.DIAG_LEFT_FULL:
                uispr.spriteName = "road_region_diagonal_bigger";
                uispr.MakePixelPerfect();
                res.transform.localScale = new Vector3(-1.0f, 1, 1);
                res.transform.localPosition = new Vector3(-40, -10, 0);
                break;
            case AREA_ROADS.DIAG_RIGHT_HALF:
                uispr.spriteName = "road_region_diagonal";
                uispr.MakePixelPerfect();
                res.transform.localScale = new Vector3(1.0f, 1, 1);
                res.transform.localPosition = new Vector3(20, 0, 0);
                break;
            case AREA_ROADS.DIAG_RIGHT_FULL:
                uispr.spriteName = "road_region_diagonal_bigger";
                uispr.MakePixelPerfect();
                res.transform.localScale = new Vector3(1.0f, 1, 1);
                res.transform.localPosition = new Vector3(40, -10, 0);
                break;
            case AREA_ROADS.UP:
                uispr.spriteName = "road_region_horizontal";
                uispr.MakePixelPerfect();
                res.transform.localScale = new Vector3(1.0f, 0.6f, 1.0f);
                res.transform.localPosition = new Vector3(0, 0, 0);
                break;
        }



        return res;
    }
}
