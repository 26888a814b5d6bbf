/*
 * Shows one floor on the map's floor track. setup is called by UIMap.initMap after worldFloor is
 * assigned; it picks the plot sprite from the floor type, shows the extra icon only for castle
 * floors, and then refreshes. refresh lights the quest marker when any current quest leads to this
 * floor while the hero is on another floor.
 */
using UnityEngine;

public class UIMapStep : MonoBehaviour
{
    public UISprite plot;
    public UISprite icon;
    public HexaTileset tileset;
    public WorldFloor worldFloor;
    public UISprite iconQuest;

    public void Start()
    {
    }

    public void changeTileset(HexaTileset _tileset)
    {
        this.tileset = _tileset;
    }

    public void setup()
    {
        this.icon.gameObject.SetActive(false);
        this.iconQuest.gameObject.SetActive(false);
        switch (worldFloor.floorType)
        {
            case GameConfig.FloorType.Campaign:
                this.plot.spriteName = "ovale_mini_tile_floor_1";
                break;
            case GameConfig.FloorType.Town:
                this.plot.spriteName = "ovale_mini_tile_floor_2";
                break;
            case GameConfig.FloorType.Mountain:
                this.plot.spriteName = "ovale_mini_tile_floor_3";
                break;
            case GameConfig.FloorType.Ruin:
                this.plot.spriteName = "ovale_mini_tile_floor_4";
                break;
            case GameConfig.FloorType.Castle:
                this.plot.spriteName = "ovale_mini_tile_floor_boss";
                this.icon.gameObject.SetActive(true);
                break;
            case GameConfig.FloorType.Necropolis:
                this.plot.spriteName = "ovale_mini_tile_floor_necropolis";
                break;
            default:
                break;
        }

        this.refresh();
    }

    public void refresh()
    {
        this.iconQuest.gameObject.SetActive(false);
        foreach (WorldFloorQuest fQuest in WorldFloorStore.GetInstance().currentQuests)
        {
            // Quests whose destination is the floor the hero is on are skipped, so the current
            // floor is never marked.
            if (WorldFloorStore.GetInstance().getFloorCurrent() == fQuest.destination)
                continue;

            if (this.worldFloor == fQuest.destination)
                this.iconQuest.gameObject.SetActive(true);
        }
    }
}
