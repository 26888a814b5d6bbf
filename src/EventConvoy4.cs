/*
 * Runs the fourth convoy event, which offers two options under the same label. The plain option
 * only shows a result text. The other needs a standard bearer and also grants that unit experience
 * before showing a different result text. Both mark the event visited and then redisplay the
 * house's choices, so the player can continue within the same event.
 */
using UnityEngine;
using System;

//====================================================
[System.Serializable]
public class EventConvoy4 : EventConvoy
{

    //====================================================
    public EventConvoy4()
    {
    }

    //====================================================
    public override void create()
    {
        // Both options are added before base.create() is called.
        addOption(new EventActionHorse());
        addOption(new EventActionStandardBearer());
        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_convoy_opt4");
    }

    //====================================================
    // horses
    [Serializable]
    public class EventActionHorse : EventAction
    {


        //====================================================
        public EventActionHorse()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_bringback_horses");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            // This outcome changes no state except the visited flag; it only shows the first
            // result text.
            this.setEventVisited();

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_convoy_opt4_res1a");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }
    }

    //====================================================
    // standard bearer
    [Serializable]
    public class EventActionStandardBearer : EventAction
    {

        //====================================================
        public EventActionStandardBearer()
        {
        }

        //====================================================
        public override void init()
        {
            // Needs a standard bearer to be offered; the name key is the same one the plain horse
            // option uses, so the two differ only by this unit requirement.
            requiredUnit = BattleConfig.UnitType.StandardBearer;
            name = TextManager.GetText("event_choice_bringback_horses");
            elapseMinutes = WorldConfig.timeSearch;
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();

            // Grants the gainXPUnit100 amount to the standard bearer type, which is named directly
            // here rather than read back from requiredUnit.
            Army.GetInstance().unitGainXP(BattleConfig.UnitType.StandardBearer, WorldConfig.gainXPUnit100);

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_convoy_opt4_res1b");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }
    }

}
