/*
 * Town variant that keeps the base town layout but replaces the enemy pool with town guards only
 * and sets the hard-enemies flag.
 */
using UnityEngine;
using System;

//-----------------------------------------------------------------
[System.Serializable]
public class QuestFloorTown2 : QuestFloorTown
{
    public QuestFloorTown2()
    {
        floorType = GameConfig.FloorType.Town;
    }

    //common setup rules 
    public override void setup()
    {
        base.setup();

        enemiesAvailableOnMap.Clear();
        enemiesAvailableOnMap.Add(typeof(EventFightGuardsTown).ToString());

        onlyHardEnemies = true;
    }
}
