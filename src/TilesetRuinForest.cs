/*
 * Ruin forest tileset; it uses TilesetRuin's Awake and name groups unchanged.
 */
using UnityEngine;
public class TilesetRuinForest : TilesetRuin {}
