/*
 * Defines the dark druid mercenary quest event. Its texts come from lookup keys, create fills in
 * the unit and NPC around the base setup, and accepting marks the necropolis quest active and
 * sends any matching floor quest and its map indicator to the necropolis floor.
 */
using UnityEngine;

[System.Serializable]
public class EventNPCDarkDruid : EventQuestMercenary
{

    public EventNPCDarkDruid()
    {

    }

   


    public override string txtIntro()
    {
        return TextManager.GetText("event_mercquest_hero_malda_intro");
    }

    public override string txtAccept()
    {
        return TextManager.GetText("event_mercquest_hero_malda_intro_res1");
    }


    public override string txtDecline()
    {
        return TextManager.GetText("event_mercquest_hero_malda_intro_res2");
    }


    public override void create()
    {
	    unitType = BattleConfig.UnitType.DarkDruid;

        npc = EventLibrary.GetInstance().getNpc(BattleConfig.UnitType.DarkDruid);

	    // Runs after unitType and npc are assigned, and title is set only afterwards from
	    // unitType.
	    base.create ();

	    title = UnitUtils.getUnitName(unitType);


    }



    public override UnitGroup getGroupBattle()
    {
        // Each call returns a new wolves group as this quest's battle.
        return new UnitGroupWolves();
    }


    public override void acceptQuest()
    {
        base.acceptQuest(); 
   

        WorldFloorQuest quest = WorldFloorStore.GetInstance().getQuest(this);
        WorldFloorStore.GetInstance().questNecropolisMaldaActive = true;

        // With no quest stored for this event, only the active flag changes.
        if(quest!=null)
        {
            quest.destination = WorldFloorStore.GetInstance().floorNecropolis;
            Debug.LogWarning(quest.destination.floorID);
            Debug.LogWarning(WorldFloorStore.GetInstance().currentQuest.vortexPos);
            HexaQuestIndicator indicator = WorldMapQuest.GetInstance().getQuestIndicator(quest);
            indicator.setQuest(quest); //ca met laj our le bon quest
        }

    }




}
