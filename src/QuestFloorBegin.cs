/*
 * Tutorial floor that keeps the campaign layout and adds two fixed start events. It then clears
 * the inherited enemy list after the base setup, so wolves are the only map fight.
 */
using UnityEngine;
using System;

//-----------------------------------------------------------------
// Tutorial quest
[System.Serializable]
public class QuestFloorBegin : QuestFloorCampaign
{
    public QuestFloorBegin()
    {
    }
    
    public override void setFixedEvents()
    {
        base.setFixedEvents();

        startEvents.Add(new EventSH().init());
        startEvents.Add(new EventNPCTutoWorldMap());               
    }

    //common setup rules 
    public override void setup()
    {
        //parent setup
        base.setup();

        enemiesAvailableOnMap.Clear();
        enemiesAvailableOnMap.Add(typeof(EventFightWolves).ToString());
    }
}
