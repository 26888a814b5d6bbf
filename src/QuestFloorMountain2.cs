/*
 * Mountain variant that keeps the base layout but replaces the enemy pool with snow barbarians
 * only. It also sets the hard-enemies flag and overrides the vortex event with one that ends the
 * quest.
 */
using UnityEngine;
using System;

//-----------------------------------------------------------------
// #Mountain - END
[System.Serializable]
public class QuestFloorMountain2 : QuestFloorMountain
{
    public QuestFloorMountain2()
    {
        floorType = GameConfig.FloorType.Mountain;
    }

    //common setup rules 
    public override void setup()
    {
        base.setup();

        enemiesAvailableOnMap.Clear();
        enemiesAvailableOnMap.Add(typeof(EventFightBarbarianSnow).ToString());

        onlyHardEnemies = true;
    }

    public override HexaEvent getVortexEvent()
    {
        return new EventNecropolisVortexStartEndQuest();
    }
}
