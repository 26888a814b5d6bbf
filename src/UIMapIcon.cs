/*
 * Drives one minimap icon: either the hero marker, whose only behaviour is a looping alpha pulse
 * while the map is open, or a building icon on a tile. For a building icon, the sprite, offset and
 * forced visibility come from the building type, the tile's visibility, the UNIQUE_COMPASS item
 * and the state of a house event on the step. UIMap.initMap calls changeTileset before changeType,
 * since changeType reads the tileset. UIMap.open calls changeType again to pick up changed state,
 * then shows the icon when its tileset is visible or forceDisplay is set.
 */
using UnityEngine;
using System.Linq;
using Holoville.HOTween;

public class UIMapIcon : MonoBehaviour
{
    public enum TYPE
    {
        HERO,
        END
    }

    public TYPE currentType;

    public UIMapTile tile;
    public UISprite icon;

    /// <summary>
    /// Created in Awake so Kill can be called on it before the first bump.
    /// </summary>
    private Sequence seqActivate;

    public HexaTileset tileset;
    public QuestPatternStep step;
    /// <summary>
    /// Set when the icon must show even on a hidden tile; UIMap.open reads it.
    /// </summary>
    public bool forceDisplay = false;

	public void Awake()
	{
        this.seqActivate = new Sequence();
	}

	/// <summary>
	/// The tileset must carry a quest step index, which is looked up in the current quest.
	/// </summary>
	public void changeTileset (HexaTileset _tileset)
    {
        this.tileset = _tileset;
        this.step = WorldFloorStore.GetInstance().currentQuest.steps[this.tileset.questPatternIndex];
	}

    /// <summary>
    /// Only HERO has styling here; the hero sprite is lifted 21 units and drawn at depth 200.
    /// </summary>
    public void changeType(UIMapIcon.TYPE type)
    {
        this.currentType = type;
        switch (this.currentType)
        {
            case TYPE.HERO:
                 this.icon.transform.localPosition = new Vector3(0,21,0);
                 this.icon.spriteName = "map_icon_hero";
                 this.icon.MakePixelPerfect();
                 this.icon.depth = 200;
                break;
        }
    }

    /// <summary>
    /// Starts from a hidden, unforced icon, so an unlisted building, or a gated case without
    /// compass or visibility, leaves it hidden.
    /// </summary>
    public void changeType(EventLibrary.BUILDING building)
    {

        bool tileVisible = this.tileset.isVisible();        
        this.icon.gameObject.SetActive(false);
        this.forceDisplay = false;

        Item compass = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_COMPASS);
        bool hasCompass = (compass != null && compass.id != ItemLibrary.ITEM.EMPTY);

        switch (building)
        {
            // The house icon shows whatever the visibility, but it is forced only when the compass
            // is held.
            case EventLibrary.BUILDING.HEROHOUSE:

                this.icon.gameObject.SetActive(true);

                this.icon.spriteName = "map_icon_abandonedhouse";
                this.icon.MakePixelPerfect();
                this.icon.transform.localPosition = new Vector3(0, 5, 0);


                if (hasCompass == true)
                    this.forceDisplay = true;

                break;

            case EventLibrary.BUILDING.BLACKSMITH:
            case EventLibrary.BUILDING.BLACKSMITH_GRAVE:

                if ((compass != null && compass.id != ItemLibrary.ITEM.EMPTY) || tileVisible == true)
                {

                    this.icon.gameObject.SetActive(true);
                    this.icon.spriteName = "map_icon_blacksmith";
                    this.icon.MakePixelPerfect();
                    this.icon.transform.localPosition = new Vector3(0, 5, 0);

                    if (hasCompass == true)
                        this.forceDisplay = true;
                }

                break;
            case EventLibrary.BUILDING.INN_PIG:
            case EventLibrary.BUILDING.INN_DIRTYDOG:
            case EventLibrary.BUILDING.INN_TRAVELER:
            case EventLibrary.BUILDING.INN_DEADEND:
            case EventLibrary.BUILDING.INN_TAVERN_GRAVE:

                if ((compass != null && compass.id != ItemLibrary.ITEM.EMPTY) || tileVisible == true)
                {
                    this.icon.gameObject.SetActive(true);
                    this.icon.spriteName = "map_icon_tavern";
                    this.icon.MakePixelPerfect();
                    this.icon.transform.localPosition = new Vector3(0, 5, 0);

                    if (hasCompass == true)
                        this.forceDisplay =true;

                }
                break;

            case EventLibrary.BUILDING.CASTLE_NEUTRAL:
                if ((compass != null && compass.id != ItemLibrary.ITEM.EMPTY) || tileVisible == true)
                {
                    this.icon.gameObject.SetActive(true);
                    this.icon.spriteName = "map_icon_castle";
                    this.icon.MakePixelPerfect();
                    this.icon.transform.localPosition = new Vector3(0, 9, 0);

                    if (hasCompass == true)
                        this.forceDisplay = true;
                }
                    break;
            // Vortex and exit icons always show and are always forced.
            case EventLibrary.BUILDING.START_VORTEX:
            case EventLibrary.BUILDING.EXIT_VORTEX:
                this.icon.gameObject.SetActive(true);
                this.icon.spriteName = "map_icon_vortex";
                this.icon.MakePixelPerfect();
                this.icon.transform.localPosition = new Vector3(13, 16, 0);
                this.forceDisplay = true;
                break;
            case EventLibrary.BUILDING.EXIT:

                this.icon.gameObject.SetActive(true);
                this.icon.spriteName = "map_icon_exit";
                this.icon.MakePixelPerfect();
                this.icon.transform.localPosition = new Vector3(13, 16, 0);
                this.forceDisplay = true;
                break;
        }

        // The step is looked up by coordinates here, not taken from the step field.
        QuestPatternStep step = WorldFloorStore.GetInstance().currentQuest.getStepByCoord(this.tileset.coords);
        if (tileVisible == true || hasCompass)
        {
            // Only the first event of the step is examined, and only when it is a house; later
            // checks overwrite the sprite, so a merchant wins over a treasure.
            if (step.hEvents.Count > 0)
            {
                HexaEvent hEvent = step.hEvents[0];

                // HOUSE
                if (hEvent is EventHouse)
                {
                    EventHouse evtHouse = (EventHouse)hEvent;

                    // Treasure shows for a visited house whose discovered loot is an unopened
                    // chest and whose trap has not fired.
                    if (hEvent.visited == true && evtHouse.actLoot.loot != null && evtHouse.actLoot.isDiscovered == true && evtHouse.actLoot.loot.isChest == true && evtHouse.actLoot.loot.isChestOpened == false && evtHouse.actTrap.hasBeenTrapped == false)
                    {
                        this.icon.gameObject.SetActive(true);
                        this.icon.spriteName = "map_icon_treasure";
                        this.icon.MakePixelPerfect();
                        this.icon.transform.localPosition = new Vector3(0, 4, 0);
                    }
                    
                    if (evtHouse.actEnter.hasEntered == true || hasCompass == true)
                    {
                        foreach (EventAction action in evtHouse.options)
                        {
                            if (action is EventActionTrade)
                            {
                                this.icon.gameObject.SetActive(true);
                                this.icon.spriteName = "map_icon_merchant";
                                this.icon.MakePixelPerfect();
                                this.icon.transform.localPosition = new Vector3(0, 4, 0);

                                if (hasCompass == true)
                                    this.forceDisplay = true;
                            }
                        }
                    }

                    if (evtHouse.actEnter.hasEntered == true || hasCompass == true)
                    {
                        if (evtHouse is EventMarketplace)
                        {
                            this.icon.gameObject.SetActive(true);
                            this.icon.spriteName = "map_icon_merchant";
                            this.icon.MakePixelPerfect();
                            this.icon.transform.localPosition = new Vector3(0, 4, 0);

                            if (hasCompass == true)
                                this.forceDisplay = true;
                        }
                    }
                }
            }
        }

        // Icons with a larger basic y get a lower depth and draw behind: y = 12 gives depth 88.
        this.icon.depth = 100 - (int)Quest.getBasicCoords(step.coords).y;
    }


    /// <summary>
    /// Restarts the pulse: it kills any running sequence, drops alpha to 0.2, then loops forever in
    /// yoyo between 0.2 and 0.8, taking 0.35 seconds each way.
    /// </summary>
    private void bump()
    {
        this.seqActivate.Kill();
        this.icon.alpha = 0.2f;

        var sequenceProperties = new SequenceParms();
        sequenceProperties.Loops(-1, LoopType.Yoyo);
        this.seqActivate = new Sequence(sequenceProperties);
        var moveToolTip = new TweenParms();
        moveToolTip.Prop("alpha", 0.8f);
        moveToolTip.Ease(EaseType.Linear);
        this.seqActivate.Append(HOTween.To(this.icon, 0.35f, moveToolTip));
        this.seqActivate.Play();
    }

    /// <summary>
    /// Leaves the icon at the faded 0.2 alpha, the same value bump starts from.
    /// </summary>
    public void stopBump()
    {
        this.seqActivate.Kill();
        this.icon.alpha = 0.2f;
    }

    /// <summary>
    /// Only the hero type reacts; building icons ignore open and close.
    /// </summary>
    public void open()
    {
        switch (this.currentType)
        {
            case TYPE.HERO:
                this.bump();
                break;
        }
    }
    public void close()
    {
        switch (this.currentType)
        {
            case TYPE.HERO:
                this.stopBump();
                break;
        }

    }
}
