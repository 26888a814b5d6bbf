/*
 * Land forest tileset; it inherits TilesetLand's Awake and four groups unchanged.
 */
using UnityEngine;
public class TilesetLandForest : TilesetLand {
}
