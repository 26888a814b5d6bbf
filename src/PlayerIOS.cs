/// <summary>
/// Serializable snapshot of a Player. The constructor copies the DLC flag, current floor,
/// difficulty, boss-defeat flags and the eight ShuffleBag random sources, and load writes each of
/// them back onto a Player.
/// </summary>
[System.Serializable]
public class PlayerIOS
{
    public bool isHeroDLCActivated;

    public int idCurrentFloor;

    public GameConfig.Difficulty currentDifficulty;

    public bool defeatLordWolf;
    public bool defeatShear;
    public bool defeatBarka;
    public bool defeatDarkPaladin;
    public bool defeatLordBarbarian;
    public bool defeatNemesis;
    public bool defeatFinalDuke;

    /// <summary>
    /// The ShuffleBag objects are kept by reference, so their current contents go into the save and
    /// replace the player's bags on load; BinaryFormatter requires ShuffleBag to be serializable
    /// for this to work.
    /// </summary>
    public ShuffleBag<int> _rngChest;
    public ShuffleBag<int> _rngMiss;
    public ShuffleBag<int> _rngDodge;
    public ShuffleBag<int> _rngCritical;
    public ShuffleBag<int> _rngItemBuilding;
    public ShuffleBag<int> _rngItemBattle;
    public ShuffleBag<int> _rngItemRune;
    public ShuffleBag<int> _rngItemCraft;

    public PlayerIOS(Player go)
    {
        isHeroDLCActivated = go.isHeroDLCActivated;

        idCurrentFloor = go.idCurrentFloor;
        currentDifficulty = go.currentDifficulty;

        defeatLordWolf = go.defeatLordWolf;
        defeatShear = go.defeatShear;
        defeatBarka = go.defeatBarka;
        defeatDarkPaladin = go.defeatDarkPaladin;
        defeatLordBarbarian = go.defeatLordBarbarian;
        defeatNemesis = go.defeatNemesis;
        defeatFinalDuke = go.defeatFinalDuke;

        _rngChest = go._rngChest;
        _rngMiss = go._rngMiss;
        _rngDodge = go._rngDodge;
        _rngCritical = go._rngCritical;
        _rngItemBuilding = go._rngItemBuilding;
        _rngItemBattle = go._rngItemBattle;
        _rngItemRune = go._rngItemRune;
        _rngItemCraft = go._rngItemCraft;
    }

    public void load(Player go)
    {
        // Each field copied in the constructor is restored here one for one, so a field added on
        // one side needs a matching line on the other.
        go.isHeroDLCActivated = isHeroDLCActivated;

        go.idCurrentFloor = idCurrentFloor;
        go.currentDifficulty = currentDifficulty;

        go.defeatLordWolf = defeatLordWolf;
        go.defeatShear = defeatShear;
        go.defeatBarka = defeatBarka;
        go.defeatDarkPaladin = defeatDarkPaladin;
        go.defeatLordBarbarian = defeatLordBarbarian;
        go.defeatNemesis = defeatNemesis;
        go.defeatFinalDuke = defeatFinalDuke;

        go._rngChest = _rngChest;
        go._rngMiss = _rngMiss;
        go._rngDodge = _rngDodge;
        go._rngCritical = _rngCritical;
        go._rngItemBuilding = _rngItemBuilding;
        go._rngItemBattle = _rngItemBattle;
        go._rngItemRune = _rngItemRune;
        go._rngItemCraft = _rngItemCraft;
    }
}
