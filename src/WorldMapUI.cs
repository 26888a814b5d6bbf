/*
 * Runs the world-map overlay: six pooled direction arrows for moving the hero, and one
 * HexaInformation marker per event. setState is driven by WorldMapState changes. It sets
 * blockInput and shows or hides the arrows and the markers near the hero. getInteraction turns a
 * clicked tile into either an arrow or an information marker. Clicking an arrow starts the hero's
 * move, and clicking a marker dispatches its event through EventStore.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WorldMapUI : MonoBehaviour
{
    // prefab
    public GameObject prefabUIArrowDirection;
    /// <summary>
    /// Prefab used by addUIInformation, one instance per event.
    /// </summary>
    public GameObject prefabUIInformation;
    public GameObject prefabUIBackground;

    // POCO array
    [NonSerialized]
    public HexaArrowDirection[] prefabsUIArrowDirection;
    [NonSerialized]
    public List<HexaInformation> prefabsUIInformation = new List<HexaInformation>();

    // Public
    public bool blockInput = false;

    // private
    private bool isUIMoveDisplayed = false;

    // used
    public bool  hasLevelUp = false;

	  public static WorldMapUI GetInstance()
	  {
		     // The object is found by the WorldMapUI tag on every call; nothing is cached.
		     return GameObject.FindGameObjectWithTag("WorldMapUI").GetComponent<WorldMapUI>();
    } 

    public void init()
    {
        // One arrow per side of a hex, so a tile can show at most six move arrows.
        int nb = 6;
        prefabsUIArrowDirection = new HexaArrowDirection[nb];
        for (int i = 0; i < nb; i++)
        {
            GameObject temp = Instantiate(prefabUIArrowDirection, Vector3.zero, Quaternion.identity) as GameObject;
            HexaArrowDirection tempHexaArrowDirection = temp.GetComponent<HexaArrowDirection>();

            // init info
            tempHexaArrowDirection.init();
            tempHexaArrowDirection.transform.parent = this.transform;
            tempHexaArrowDirection.transform.localPosition = Vector3.zero;

            // Hide by default
            tempHexaArrowDirection.hide();
            prefabsUIArrowDirection[i] = tempHexaArrowDirection;
        }
    }

	  public void setState(WorldMapState.State state)
    {
        // The quest UI gets the state change before this overlay updates.
        WorldMapQuest.GetInstance().setState(state);

        // Input is blocked by default. Only InitGame, PlayerFocus and Battle clear the flag, so
        // PlayerMoving and any unlisted state leave input blocked.
        blockInput = true;
        switch (state)
        {
            case WorldMapState.State.InitGame:
                blockInput = false;
                break;


            case WorldMapState.State.PlayerMoving:
                // hideUIEvent INSIDE WorldMapUI Class

                // Hide Arrow
                hideUIMove();

                // display information / event
                hideUIEvent();

                break;

            case WorldMapState.State.PlayerFocus:
                // enable input
                blockInput = false;

                // Level up
                if (hasLevelUp == true)
                {
                    UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_lvl_up", WorldMap.GetInstance().hero.gameObject);

                    // Add levelUp FX
                    new HexaFX( HexaFX.Type.LevelUp, WorldMap.GetInstance().hero.transform.position, WorldMap.GetInstance().hero.gameObject);

                    hasLevelUp = false;
                }

                // showUIMove INSIDE WorldMapUI Class
                showUIMove();

                // display information / event
                showUIEvent();

                break;

            case WorldMapState.State.Battle: blockInput = false; break;
        }
    }

    // Active Walk UI
    private void showUIMove()
    {
        if (isUIMoveDisplayed == true)
        {
            return;
        }
        isUIMoveDisplayed = true;

        // Clean Move UI
        this.hideUIMove();
        

        // Get the current HexaTile
        HexaTile currentHexaTile = TileStore.GetInstance().getHexaTileByCoords(WorldMap.GetInstance().hero.tileCoord);

        // Get all road neighbors
        int index = 0;
        foreach (HexaTool.neighboorPos direction in currentHexaTile.roadNeighboors)
        {   
            HexaTile neighboorHexaTile = HexaTool.getNeighboorHexaTile(direction, currentHexaTile);
            HexaSprite hSprite = TileStore.GetInstance().getHexaSpriteByCoordsReadOnly(neighboorHexaTile.position);

            // Check for block event OutOfPassCaldera
            EventNPC eventNPC = EventStore.GetInstance().getNPC(neighboorHexaTile.position);
            // An NPC with youShallNotPass on the neighbouring tile closes that direction: no arrow
            // appears and its events are not focused.
            if (eventNPC != null && eventNPC.youShallNotPass == true)
            {
                continue;
            }

            // Set Event
            List<HexaEvent> events = EventStore.GetInstance().getEvents(neighboorHexaTile.position);
            if (events != null)
            {
                foreach (HexaEvent event_ in events)
                {
                    // Events on each reachable neighbour are focused; hideUIMove blurs them again
                    // for read-only arrows.
                    event_.focus();
                }
            }

            HexaArrowDirection arrow = prefabsUIArrowDirection[index];

            arrow.isClicked = false;
            arrow.setDirection(direction);
            arrow.hSprite = hSprite;
            arrow.teleport(neighboorHexaTile.position);
            arrow.show(false);

            index++;
        }
    }

    // Return an interaction 
    public HexaInteraction getInteraction(Vector3 tile)
    {
        return this.getInteraction(WorldMap.GetInstance().hero.tileCoord, tile);
    }

    public HexaInteraction getInteraction(Vector3 currentTile,Vector3 tile)
    {
        // Test if there is an arrow direction
        foreach (HexaInteraction arrow in prefabsUIArrowDirection)
        {
            if (arrow.tileCoord == tile)
            {
                return arrow;
            }   
        }
        
        List<HexaEvent> currentEvents = EventStore.GetInstance().getEvents(currentTile);
        // Get interaction with event
        foreach (HexaInformation info in prefabsUIInformation)
        {
            if (info.tileCoord == tile)
            {

                // A marker is returned only if its event is among the events on currentTile.
                // Standing elsewhere, a click on its tile returns null.
                if((currentEvents != null) && currentEvents.Contains(info.hEvent) == true)
                {
                    return info;
                }
            }
        }

        return null;
    }

    private void hideUIMove()
    {
        isUIMoveDisplayed = false;

        foreach (HexaArrowDirection arrow in prefabsUIArrowDirection)
        {
            // Only read-only arrows blur their tile's events. Every arrow is hidden either way.
            if (arrow.readOnly == true)
            {
                // Set Event
                List<HexaEvent> events = EventStore.GetInstance().getEvents(arrow.tileCoord);
                if (events != null)
                {
                    foreach (HexaEvent event_ in events)
                    {
                        event_.blur();
                    }
                }
            }
            arrow.hide();
        }
    }

    // Callback when arrow is clicked
    public void clickOnArrow(HexaArrowDirection arrow)
    {
        // The state moves to PlayerMoving only when the hero accepts the move. If startMove
        // returns false, the state and the arrows stay as they are.
        if (WorldMap.GetInstance().hero.startMove(arrow.currentDirection) == true)
        {
            WorldMapState.GetInstance().changeState(WorldMapState.State.PlayerMoving);
        }
    }

    protected void showUIEvent()
    {
        // Get HexaTile on hero current position
        List<HexaEvent> events = EventStore.GetInstance().getEvents(WorldMap.GetInstance().hero.tileCoord);

        // A tile with no events has a null list, and in that case nothing changes.
        if (events == null)
        {
            return;
        }

        GameConfig.DebugLog("nbEvents "+events.Count);

        // Show them 
        foreach (HexaEvent event_ in events)
        {
            // Inactive events, and events whose tile has no sprite, are skipped.
            if(event_.active == false)
            {
                continue;
            }

            HexaTile tile = event_.getTile();

            HexaSprite sprite = TileStore.GetInstance().getHexaSpriteByCoordsReadOnly(tile.position);

            // No sprite
            if (sprite == null)
            {
                continue;
            }

            GameConfig.DebugLog("Event found");
            // The event's sprite leaves the foreground, and every marker for this event is flagged
            // isNearHero. hideUIEvent later uses that flag to bring the sprite back.
            sprite.hideInForeground();

            foreach (HexaInformation info in prefabsUIInformation)
            {
                if (info.hEvent == event_)
                {
                    info.isNearHero = true;
                }
            }
        }
    }

    // Desactive UI Event
    protected void hideUIEvent()
    {
        foreach (HexaInformation info in prefabsUIInformation)
        {
            // Only flagged markers are restored, and the flag is cleared, so each one is restored
            // once.
            if (info.isNearHero == true)
            {
                info.isNearHero = false;
                info.hSprite.showInForeground();
            }
        }
    }

    public void removeUIEvent(Vector3 position)
    {
        HexaInformation hInfo = null;

        // Find event inside list[
        foreach (HexaInformation info in prefabsUIInformation)
        {
            // Markers are matched by their sprite's tile position, and only the first match is
            // removed.
            if (info.hSprite.tile.position == position)
            {
                hInfo = info;
                break;
            }
        }

        if (hInfo != null)
        {
            // The marker leaves the list before its collider, background and own object are
            // destroyed, so later lookups no longer see it.
            prefabsUIInformation.Remove(hInfo);
            Destroy(hInfo.hCollider.gameObject);
            Destroy(hInfo.background);
            Destroy(hInfo.gameObject);
        }
    }

    public void showUIEvent(HexaEvent hEvent)
    {
        HexaInformation hInfo = null;

        // Find event inside list[
        foreach (HexaInformation info in prefabsUIInformation)
        {
            // Only the first marker for the event is shown. Its collider, background and object
            // are reactivated together, and hideUIEvent(HexaEvent) deactivates the same three.
            if (info.hEvent == hEvent)
            {
                hInfo = info;
                break;
            }
        }

        if (hInfo != null)
        {
            hInfo.hCollider.gameObject.SetActive(true);
            hInfo.background.gameObject.SetActive(true);
            hInfo.gameObject.SetActive(true);
        }
    }

    public void hideUIEvent(HexaEvent hEvent)
    {
        HexaInformation hInfo = null;

        // Find event inside list[
        foreach (HexaInformation info in prefabsUIInformation)
        {
            if (info.hEvent == hEvent)
            {
                hInfo = info;
                break;
            }
        }

        if (hInfo != null)
        {
            hInfo.hCollider.gameObject.SetActive(false);
            hInfo.background.gameObject.SetActive(false);
            hInfo.gameObject.SetActive(false);
        }
    }

    // Callback when click
    public void clickOnEvent(HexaInformation info)
    {
        EventStore.GetInstance().dispatch(info.hEvent);
    }

    public HexaInformation getInformationByEvent(HexaEvent hexaEvent)
    {
        // Linear scan that returns the first marker bound to the event, or null if there is none.
        foreach ( HexaInformation hInfo in prefabsUIInformation)
        {
            if (hInfo.hEvent == hexaEvent)
            {
                return hInfo;
            }
        }
        return null;
    }

    // Add new UI Information
    public void addUIInformation(HexaEvent hEvent)
    {
        GameObject temp = Instantiate(prefabUIInformation) as GameObject;
        temp.transform.parent = this.transform;
        HexaInformation hInformation = temp.GetComponent<HexaInformation>();

        // init and store
        prefabsUIInformation.Add(hInformation);
        hInformation.init();
        hInformation.hSprite = hEvent.getSprite();
        hInformation.teleport(hInformation.hSprite.tile.position);
        hInformation.setEvent(hEvent);
    }
}
