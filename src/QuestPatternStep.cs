/*
 * One node of a quest map, holding its coordinates, the step it came from, linked road steps,
 * tilesets, start and end flags, placed events and enemy NPCs.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestPatternStep
{    
    public QuestPatternStep fromStep = null;
    //display in editor
    public bool display = true;

    //come from or going to
    public HexaTool.neighboorRooms from = HexaTool.neighboorRooms.BottomRight;

    //coords in space
    public SerializableVector3 coords = Vector3.one;

    public List<QuestPatternStep> roads = new List<QuestPatternStep>();
    public TilesetLibrary.TILESET tileset;
    public TilesetLibrary.TILESET tilesetNeighboors;
    public bool isStartStep = false;
    public bool isEndStep = false;

    public List<HexaEvent> hEvents = new List<HexaEvent>();
    public List<EventNPC> hEventEnemy = new List<EventNPC>();

    public int fieldOfViewCustom = -1;

    /// <summary>
    /// True when at least one enemy NPC is attached; the entries in hEvents are not considered.
    /// </summary>
    public bool hasEnemy()
    {
        if (hEventEnemy.Count > 0)
            return true;

        return false;
    }
}
