/*
 * Styles a road segment from a tile toward one neighbour. The direction chooses the sprite and a
 * pivot on the side facing back to the tile, so the sprite reaches out from the tile's centre. A
 * direction outside the six cases leaves an empty sprite name with a centre pivot. The road ends
 * inactive, and UIMap.open activates it.
 */
using UnityEngine;

public class UIMapRoad : MonoBehaviour
{
    public UISprite road;

    public HexaTileset tilesetFrom;
    public HexaTileset tilesetTo;
    public HexaTool.neighboorRooms neighboorRoom;
	
    public void init(HexaTileset tileset1, HexaTileset tileset2, HexaTool.neighboorRooms _neighboorRooms)
    {
        this.tilesetFrom = tileset1;
        this.tilesetTo = tileset2;
        this.neighboorRoom = _neighboorRooms;

        string res = string.Empty;
        UIWidget.Pivot pivot = UIWidget.Pivot.Center;

        if (this.neighboorRoom == HexaTool.neighboorRooms.Top)
        { res = "map_road_updown"; pivot = UIWidget.Pivot.Bottom; }

        if (this.neighboorRoom == HexaTool.neighboorRooms.TopLeft)
        { res = "map_road_upleft"; pivot = UIWidget.Pivot.BottomRight; }

        if (this.neighboorRoom == HexaTool.neighboorRooms.TopRight)
        { res = "map_road_upright"; pivot = UIWidget.Pivot.BottomLeft; }

        if (this.neighboorRoom == HexaTool.neighboorRooms.Bottom)
        { res = "map_road_updown"; pivot = UIWidget.Pivot.Top; }

        if (this.neighboorRoom == HexaTool.neighboorRooms.BottomLeft)
        { res = "map_road_downleft"; pivot = UIWidget.Pivot.TopRight; }

        if (this.neighboorRoom == HexaTool.neighboorRooms.BottomRight)
        { res = "map_road_downright"; pivot = UIWidget.Pivot.TopLeft; }

        this.road.pivot = pivot;
        this.road.spriteName = res;
        this.road.MakePixelPerfect();

        this.gameObject.transform.localScale = Vector3.one;
        this.gameObject.transform.localPosition = Vector3.zero;
        // Roads draw at depth 55, below the tile centre dot at 60, and at three-quarters opacity.
        this.road.depth = 55;
        this.road.alpha = 0.75f;

        this.gameObject.SetActive(false);
    }
}
