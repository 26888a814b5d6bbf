/*
 * Town market tileset; it inherits TilesetTown's nine name groups unchanged.
 */
using UnityEngine;
public class TilesetTownMarket : TilesetTown {}
