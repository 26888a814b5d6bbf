/// <summary>
/// Saves and restores a world map's reveal flag and seed.
/// </summary>
[System.Serializable]
public class WorldMapIOS
{
    public bool revealMap = false;

    public int seed;

    public WorldMapIOS(WorldMap go)
    {
        revealMap = go.revealMap;

        seed = go.seed;
    }

    public void load(WorldMap go)
    {
        go.revealMap = revealMap;

        go.seed = seed;
    }
}
