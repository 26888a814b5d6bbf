/*
 * Snow forest tileset; it inherits TilesetSnow's five name groups unchanged.
 */
using UnityEngine;
public class TilesetSnowForest : TilesetSnow {}
