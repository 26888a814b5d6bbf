/// <summary>
/// Defaults: allTileset set to true, and Fight as the only type.
/// </summary>
public class BattleSample : BattleParams
{
    public BattleSample() : base()
    {
        // Default tilesets.
        this.allTileset = true;

        // Default type.
        this.types.Add(BattleConfig.TYPE.Fight);
    }
}
