using UnityEngine;

// Tiles set inside building 
public class TilesetTownBattle : TilesetTown {
}
