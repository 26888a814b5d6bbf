/*
 * Click target that closes all windows except event windows, shown or hidden as the world map
 * state changes.
 */
using UnityEngine;

public class UIAutoClose : MonoBehaviour {

    public void setState(WorldMapState.State state)
    {
        // Starts active so unlisted states show it; PlayerFocus hides it only when no window is
        // displayed, and the three battle states hide it.
        gameObject.SetActive(true);
        switch (state)
        {
            case WorldMapState.State.PlayerFocus: 
                if(Singleton<UIWindowManager>.Instance.windowsDisplayed.Count == 0) gameObject.SetActive(false); 
                break;
            case WorldMapState.State.BattleStart: gameObject.SetActive(false); break;
            case WorldMapState.State.Battle: gameObject.SetActive(false); break;
            case WorldMapState.State.BattleEnd: gameObject.SetActive(false); break;
            case WorldMapState.State.BattleEnded: gameObject.SetActive(true); break;
        }
    }

    public void OnClick()
    {
        Singleton<UIWindowManager>.Instance.closeAllButEvents();
    }
}
