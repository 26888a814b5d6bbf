/// <summary>
/// Serializable copy of the world map state: the new-game flag, the current and next states, the
/// building event index and the in-game interface flag, copied out and written back one for one.
/// </summary>
[System.Serializable]
public class WorldMapStateIOS
{
    public bool isANewGame;
    public WorldMapState.State currentState;
    public WorldMapState.State nextState;
    public int indexEventBuilding;
    public bool changeInterfaceIngame = true;

    public WorldMapStateIOS(WorldMapState go)
    {
        isANewGame = go.isANewGame;
        currentState = go.currentState;
        nextState = go.nextState;
        indexEventBuilding = go.indexEventBuilding;
        changeInterfaceIngame = go.changeInterfaceIngame;
    }

    public void load(WorldMapState go)
    {
        go.isANewGame = isANewGame;
        go.currentState = currentState;
        go.nextState = nextState;
        go.indexEventBuilding = indexEventBuilding;
        go.changeInterfaceIngame = changeInterfaceIngame;
    }
}
