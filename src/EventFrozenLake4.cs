/*
 * Runs the fourth frozen lake variant. Starting a fire is a hidden multi-choice: one result gives
 * food through the house's loot action, the other attaches barbarians to fight and pays battle
 * loot on a win. Fishing and searching are the inherited actions.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventFrozenLake4 : EventFrozenLake
{
    //====================================================
    public EventFrozenLake4()
    {
    }

    //====================================================
    public override void create()
    {
        // Both fire results share the start-fire label, so the option looks the same whichever
        // result choose() returns.
        addOption(new EventActionMultiChoice()
          .setChoice(new EventActionStartFire1())
          .setChoice(new EventActionStartFire2())
          .choose());
        addOption(new EventActionFish());
        addOption(new EventActionSearch());

        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_frozenlake_opt4");
    }

    //====================================================
    // start fire 1
    [Serializable]
    public class EventActionStartFire1 : EventAction
    {
        //====================================================
        public EventActionStartFire1()
        {
        }
        
        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_startfire");
            elapseMinutes = WorldConfig.timeSearch;
        }
        
        //====================================================
        public override void execute()
        {
            this.setEventVisited();

            // Three units of food are configured through setQt(3), then shown through the house's
            // shared loot action with this result's text.
            getHouse().actLoot.setLoot(new EventLootFood().setQt(3));
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_frozenlake_opt4_res1a");
            getHouse().actLoot.execute();
        }
    }
    
    //====================================================
    // start fire 2
    [Serializable]
    public class EventActionStartFire2 : EventAction
    {
        //====================================================
        public EventActionStartFire2()
        {
        }
        
        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_startfire");
            elapseMinutes = WorldConfig.timeSearch;
        }
        
        //====================================================
        public override void execute()
        {
            this.setEventVisited();

            UIEventConfig ui = new UIEventConfig(getHouse());
            // The barbarians are attached together with this action; win() below builds the payout
            // after a victory.
            getHouse().addUnitGroup(new UnitGroupBarbarian(), this);

            // addChoices(false) is called after the group is attached, the same order as the other
            // fight-starting actions in this document.
            ui.addChoices(false);
            ui.txtDescription = TextManager.GetText("event_frozenlake_opt4_res1b");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }

        //====================================================
        public override void win()
        {
            // Loot text comes from the house's current battle group, and loot difficulty from the
            // house, the same payout pattern as the convoy ambush.
            getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
            getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty)); // GOLD
            getHouse().actLoot.execute();
        }
    }
}
