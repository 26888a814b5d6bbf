/*
 * Groups building event IDs into one category, with how many of them to place on each floor.
 */
using System.Collections.Generic;
using System;

[System.Serializable]
public class QuestBuildingSettings
{
    public int nbPerFloor;
    public List<EventLibrary.EVT_ID> eventsID = new List<EventLibrary.EVT_ID>();
    public QuestBuildingSettings() { }
}
