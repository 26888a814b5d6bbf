using UnityEngine;

// Tiles set inside building 
public class TilesetRuinBattle : TilesetRuin {
}
