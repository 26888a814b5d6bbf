/*
 * Runs the fourth prison variant: a hanging that the player can stop or watch. Stopping it
 * attaches guards to fight and pays battle loot on a win. Watching only shows a text and
 * redisplays the house's choices.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventPrison4 : EventPrison
{
    //====================================================
    public EventPrison4()
	{
		
    }

    //====================================================
    public override void create()
    {
        addOption(new EventActionStop());
        addOption(new EventActionWatch());
        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_prison_opt4");
    }

    //====================================================
    // stop
    [Serializable]
    public class EventActionStop : EventAction
    {
        //====================================================
        public EventActionStop()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_stop_hanging");
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();
            UIEventConfig ui = new UIEventConfig(getHouse());
            // The guards are attached together with this action, whose win() below pays out after
            // the fight.
            getHouse().addUnitGroup(new UnitGroupGuard(), this);
            ui.txtDescription = TextManager.GetText("event_prison_opt4_res1");
            // The description is set before addChoices(false) here, the reverse of the other fight
            // options; the call still comes after the group is attached.
            ui.addChoices(false);

            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }

        //====================================================
        public override void win()
        {
            // Payout uses the guard group's own success text and battle loot at the house
            // difficulty.
            getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
            getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty)); // GOLD
            getHouse().actLoot.execute();
        }
    }

    //====================================================
    // watch
    [Serializable]
    public class EventActionWatch : EventAction
    {
        //====================================================
        public EventActionWatch()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_watch_hanging");
        }

        //===============================================================
        public override void execute()
        {
            // No reward or cost: marks the visit and shows the watching text.
            this.setEventVisited();

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.txtDescription = TextManager.GetText("event_prison_opt4_res2");
            ui.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }

    }

}
