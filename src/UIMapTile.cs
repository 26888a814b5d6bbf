/*
 * Draws one tile of the minimap. A tile either stays without a tileset and is turned red by
 * disable, which UIMap uses for blocked positions, or gets a tileset through changeTileset, which
 * resolves its quest step, styles it and adds a centre dot. refresh picks the colour: blue for the
 * end step, red for a visible step with an enemy, and otherwise a sprite chosen by floor type,
 * dimmed when the UNIQUE_MAP item is held and the step has events.
 */
using UnityEngine;

public class UIMapTile : MonoBehaviour
{
    public GameObject contianerRoads;
    public GameObject containerIcons;
    public UISprite iconQuest;
    public UISprite tile;
    public HexaTileset tileset;
    public QuestPatternStep step;
    public UIMapIcon icon;

    public void disable()
    {
        this.tile.spriteName = "road_mini_tile_red";
        this.tile.MakePixelPerfect();
        this.tile.depth = 61;
    }

	public void changeTileset (HexaTileset _tileset)
    {
        this.tileset = _tileset;
        this.refresh();
        // The dot reuses the map window's road prefab, reached through the UIGame singleton, so
        // that window must already exist.
        var tilesetgameobject = NGUITools.AddChild(this.contianerRoads, UnitySingletonPersistent<UIGame>.Instance.mapWindow.prefabRoad);
        tilesetgameobject.transform.parent = this.contianerRoads.transform;
        tilesetgameobject.transform.localScale = Vector3.one;
        tilesetgameobject.transform.localPosition = Vector3.zero;
        UISprite spr = tilesetgameobject.GetComponent<UISprite>();
        spr.spriteName = "map_road_dot";
        spr.MakePixelPerfect();
        spr.depth = 60;
	}

    public void refresh()
    {
        // Disabled tiles have no tileset and keep their red sprite; step stays null, which
        // UIMap.open checks.
        if (this.tileset == null)
            return;

        step = WorldFloorStore.GetInstance().currentQuest.steps[this.tileset.questPatternIndex];

        if (step.isEndStep == true)
            this.tile.spriteName = "room_mini_tile_blue";
        else if (step.hasEnemy() == true && this.tileset.isVisible() == true)
            this.tile.spriteName = "room_mini_tile_red";
        else
        {
            switch (WorldFloorStore.GetInstance().getFloorCurrentType())
            {
                case GameConfig.FloorType.Campaign:
                    this.tile.spriteName = "room_mini_tile_2";
                    break;
                case GameConfig.FloorType.Town:
                    this.tile.spriteName = "room_mini_tile_grey";
                    break;
                case GameConfig.FloorType.Mountain:
                    this.tile.spriteName = "room_mini_tile_white";
                    break;
                case GameConfig.FloorType.Ruin:
                    this.tile.spriteName = "room_mini_tile_orange";
                    break;
                case GameConfig.FloorType.Castle:
                    this.tile.spriteName = "room_mini_tile_orange";
                    break;
                case GameConfig.FloorType.Necropolis:
                    this.tile.spriteName = "room_mini_tile_necropolis";
                    break;
                default:
                    break;
            }

            this.tile.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            if (step.hEvents.Count > 0)
            {
                Item compass = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_MAP);
                if (compass != null && compass.id != ItemLibrary.ITEM.EMPTY)
                {
                    this.tile.color = new Color(0.5f, 0.5f, 0.5f, 0.9f);   
                }
            }
        }

        this.tile.MakePixelPerfect();
        // A higher y gives a lower depth: a tile at y = 3 draws at 47, behind a tile at y = 1 at
        // 49.
        this.tile.depth = 50 - (int)this.tileset.coords.y;
        this.tile.transform.localScale = Vector3.one;

        // Tiles that open keeps active without a visible tileset are drawn at half opacity.
        if (this.tileset.isVisible() == true)
            this.tile.alpha = 1.0f;
        else
            this.tile.alpha = 0.5f;
    }
}
