/*
 * Shows the battle tutorial panel from a world map BattleStart until the battle ends. The world
 * map overload hides it on InitGame, BattleEnd and EndMap, and the battle overload hides it on
 * Victory, Defeat, End and EndRecap.
 */
using UnityEngine;

public class UITutoBattle : MonoBehaviour
{
    /// <summary>
    /// Hidden at start, so it only appears once a BattleStart state arrives.
    /// </summary>
    void Start()
    {
        gameObject.SetActive(false);
    }

    #region WorldMapEvent
    public void setState(WorldMapState.State state)
    {
        switch (state)
        {
            case WorldMapState.State.InitGame:
                this.gameObject.SetActive(false);
                break;
            case WorldMapState.State.BattleStart:
                this.gameObject.SetActive(true);
                break;
            case WorldMapState.State.BattleEnd:
                this.gameObject.SetActive(false);
                break;
            case WorldMapState.State.EndMap:
                this.gameObject.SetActive(false);
                break;
        }
    }

    #endregion

    #region BattleMapEvent

    public void setState(BattleState.State state)
    {
        switch (state)
        {
            case BattleState.State.Victory:
            case BattleState.State.Defeat:
            case BattleState.State.End:
            case BattleState.State.EndRecap:
                this.gameObject.SetActive(false);
                break;
        }
    }

    #endregion
}
