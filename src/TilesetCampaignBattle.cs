using UnityEngine;

using Utils.Graphs;

// Tiles set inside building 
public class TilesetCampaignBattle : TilesetLandForest {
}
