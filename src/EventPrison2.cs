/*
 * Runs the second prison variant as a yes-or-no prompt with no leave option. Accepting grants
 * group experience and declining grants nothing. Each answer marks the event visited and shows its
 * own result text.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventPrison2 : EventPrison
{
    //====================================================
    public EventPrison2()
	{
		
    }

    //====================================================
    public override void create()
    {
        addOption(new EventActionYes());
        addOption(new EventActionNo());
        // Removing the leave option forces an answer, so the event can only end through accept or
        // decline.
        actEnter.displayLeave = false;
        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_prison_opt2");
    }

    //====================================================
    // accept
    [Serializable]
    public class EventActionYes : EventAction
    {
        //====================================================
        public EventActionYes()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_accept");
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();
            // Grants the gainXPGroup50 amount to the whole group; this is the only state change on
            // either branch.
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_prison_opt2_res1");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }
    }

    //====================================================
    // decline
    [Serializable]
    public class EventActionNo : EventAction
    {
        //====================================================
        public EventActionNo()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_decline");
        }

        //===============================================================
        public override void execute()
        {
            // Decline changes no state beyond the visited flag and shows the second result text.
            this.setEventVisited();
            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_prison_opt2_res2");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }

    }

}
