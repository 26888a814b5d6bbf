using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base world-map event; subclasses override the empty hooks (focus, blur, show, hide, terminate,
/// kill, updateTime, newDay, hire) as needed.
/// </summary>
public class HexaEvent
{
    public enum DIFFICULTY{
        HARD,
        EASY
    };

    public enum TYPE{
        HIDDEN,
        NPC,
        BUILDING
    };


    public string title = string.Empty;
    public DIFFICULTY difficulty = DIFFICULTY.HARD;

    // States
    public EventActionFight actFight;
    public bool visited = false;
    public TYPE currentType = TYPE.HIDDEN;

    // Tileset
    public List<TilesetLibrary.TILESET> tilesetAvailable = new List<TilesetLibrary.TILESET>();
    public bool allTileset = false;


    // Position
    public SerializableVector3 position = Vector3.one;
    public List<SerializableVector3> dispatchTiles = new List<SerializableVector3>();

    // Battle
    public BattleConfig.TYPE battleType;

    [System.NonSerialized] [DoNotSerialize] public BattleParams bParams;
    public int radius = 1;

    public bool active = true;
    public bool autoDispatch = false;
    public int nbDispatch = 0;

    public float offsetXLabel = 0;
    public float offsetYLabel = 2.25f;


    public List<EventAction> options = new List<EventAction>();

    public bool readOnly = false;

    [System.NonSerialized]
    [DoNotSerialize]
    public List<Unit> fightUnits = new List<Unit>();
    public TilesetLibrary.TILESET battleTileset;
    public UnitGroup battleUnitGroup;
    public bool battleAmbush=false;
    public int randomSeed=0;
    
    /// <summary>
    /// The fight action is built and linked back to this event before init, so it can read the
    /// event during init.
    /// </summary>
    public HexaEvent()
    {
        difficulty = DIFFICULTY.HARD;
        actFight = new EventActionFight();
        actFight.evtLinked = this;
        actFight.init();
    }

    public virtual UnitGroup getBattle()
    {
        return battleUnitGroup;
    }
    
    public virtual string getTitle()
    {
        return title;
    }


    public int getRandom(int min, int max)
    {
        int random = RandomConfig.Range(min, max);
        return random;
    }

    public int getPercent()
    {
        return getRandom(0, 100);
    }

    /* Génération de l'évènement (chance etc) */
    public virtual void create()
    {
        // Only floor 1 lowers difficulty; every other floor keeps HARD, which the constructor
        // already set.
        if (WorldFloorStore.GetInstance().floorCurrent == 1)
        {
            difficulty = DIFFICULTY.EASY;
        }
        actFight.addDifficulty();
        // The seed is drawn once at creation, so a reloaded event keeps it instead of getting a
        // new one.
        randomSeed = RandomConfig.Range(0, 10000000);
        foreach (EventAction i in options)
        {
            i.create();
        }
    }

    /* Chargement de l'évènement */
    public virtual void load()
    {
        // Distinct is a LINQ call that returns a new sequence; its result is dropped here, so
        // these lists keep any duplicates.
        tilesetAvailable.Distinct();
        dispatchTiles.Distinct();
        options.Distinct();
    }

    public virtual EventAction addOption(EventAction action)
    {
        action.setEvent(this);
        action.init();
        options.Add(action);
        return action;
    }

    // Peintures des évènements en fonction de leurs tiles (réexplorer)
    public virtual void resetFOVAlpha(GameObject go, Vector3 pos)
    {
        HexaSprite t = TileStore.GetInstance().getHexaSpriteByCoordsReadOnly(pos);
        // With no sprite at that position, the event's sprites keep their current colours.
        if(t!=null)
        foreach (tk2dSprite s in go.GetComponentsInChildren<tk2dSprite>(true))
        {
            s.color = t.color;
        }
    }

    /* Active/Désactive un évenement */
    public virtual void setActive(bool act)
    {
        active = act;
        if (!active)
        {
            WorldMapUI.GetInstance().hideUIEvent(this);
        }
        else
        {
            WorldMapUI.GetInstance().showUIEvent(this);
        }
    }

    /* Défini la position de l'évènement dans le monde d'après un radius */
    public virtual void setPosition(Vector3 pos, int radius)
    {
        position = pos;
        // Every tile within radius, the start tile included (returnStart), becomes a dispatch
        // point; radius 1 gives the centre plus its ring.
        HexaTileArea tileSelectable = new HexaTileArea();
        tileSelectable.startPos = pos;
        tileSelectable.areaRange = radius;
        tileSelectable.returnStart = true;
        tileSelectable.refresh(true);
        dispatchTiles.Clear();
        foreach (HexaTileAreaNode i in tileSelectable.allowedTiles)
        {
            dispatchTiles.Add(i.position);
        }
    }

    /* Défini la position de l'évènement et les positions des points de dispatch */
    public virtual void setPosition(Vector3 pos, Vector3 dispatch)
    {
        position = pos;
        dispatchTiles.Clear();
        dispatchTiles.Add(dispatch);
    }

    /* change la position de l'évènement */
    public virtual void changePosition(Vector3 pos)
    {
        // Assumes the event has an information label; a null here throws before the position
        // changes.
        HexaInformation information = WorldMapUI.GetInstance().getInformationByEvent(this);
        information.teleport(pos);
        setPosition(pos, radius);
    }

    // ** On focus de l'évenement
    public virtual void focus()
    {}

    // ** On blur de l'évènement
    public virtual void blur()
    {}

    // ** Affichage d'un évènement
    public virtual void show()
    {
    }

    // ** Masque l'évènement
    public virtual void hide()
    {}

    // ** dispatch l'évenement et met à jour l'information
    public virtual void dispatch()
    {
        GameConfig.DebugLogEvent("Event : "+this.GetType().ToString()+" distpatched");
        // The count is incremented first, so the check below always passes once the count starts
        // at zero or above.
        nbDispatch++;
        if (nbDispatch > 0)
        {
            HexaInformation information = WorldMapUI.GetInstance().getInformationByEvent(this);
            if (information != null)
            {
                information.textLabel.text = title;
                information.refreshBGDimensions();
            }
        }
    }

    // ** gestion de l'évenement après une fight
    public virtual void endFightWin()
    {
        visited = true;
    }

    // ** Disparition globale de l'évènement
    public virtual void terminate()
    {
        
    }

    public virtual void kill()
    {

    }

    // ** Mise à jour de l'heure de l'univers
    public virtual void updateTime()
    {

    }

    // ** Mise à jour du nouveau jour de l'univers
    public virtual void newDay()
    {}

    // ** Embauche un personnage
    public virtual void hire()
    {
    }

    public virtual void prepareBattle()
    {
        bParams= Singleton<BattleConfig>.Instance.initBattle(this);
    }

    public void cancel()
    {
        // Default cancel returns to the player state after the window closes, with a 0.2 s
        // transition.
        cancel(() => {
            WorldMapState.GetInstance().changeState(WorldMapState.GetInstance().getPlayerState(), 0.2f);
        });
    }

    public virtual void cancel(System.Action callback)
    {
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_leave", WorldMap.GetInstance().gameObject);
        Singleton<UIWindowManager>.Instance.close(UIWindowManager.WORLDUI_WINDOWS.EVENT, () => {
            if (callback != null)
            {
                callback();
            }
        });
    }

    /* Récupère la tile de l'évènement */
    public HexaTile getTile()
    {
        return getTile(position);
    }

    /* Récupère la tile à cette position */
    public HexaTile getTile(Vector3 pos)
    {
        return TileStore.GetInstance().getHexaTileByCoords(pos);
    }

    /* Récupère le sprite sur la tile de l'évènement (readonly) */
    public HexaSprite getSpriteReadOnly()
    {
        return TileStore.GetInstance().getHexaSpriteByCoordsReadOnly(position);
    }

    /* Récupère le sprite sur la tile de l'évènement (create) */
    public HexaSprite getSprite()
    {
        return getSprite(position);
    }

    /* Récupère le sprite sur la tile de l'évènement (create) */
    public HexaSprite getSprite(Vector3 pos)
    {
        // Throws when no tile exists at pos, since getTile's result is used without a check.
        return TileStore.GetInstance().getHexaSpriteByCoords(getTile(pos).position);
    }
}
