/*
 * Runs a fifth frozen lake variant with two options, and both end in a fight with bandits.
 * Choosing to fight starts it at once. Resting takes the longer rest time, damages the group, and
 * then also attaches bandits. A win on either path pays battle loot scaled by the house's
 * difficulty.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventFrozenLake5 : EventFrozenLake
{
    //====================================================
    public EventFrozenLake5()
    {
    }

    //====================================================
    public override void create()
    {
        // Both options lead to a bandit fight, so the choice only decides whether the group takes
        // the rest damage first.
        addOption(new EventActionBrigant());
        addOption(new EventActionRest1());
        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_frozenlake_opt4");
    }

    //==============================================================
    // brigant
    [Serializable]
    public class EventActionBrigant : EventAction
    {
        //====================================================
        public EventActionBrigant()
        {
        }

        //====================================================
        public override void init()
        {
            // No elapseMinutes is set here, unlike the rest option, which uses
            // WorldConfig.restTime.
            name = TextManager.GetText("event_choice_fight");
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();

            UIEventConfig ui = new UIEventConfig(getHouse());
            // The bandits are passed together with this action, and this action's win() handles
            // the payout.
            getHouse().addUnitGroup(new UnitGroupBandits(), this);

            ui.addChoices(false);
            ui.txtDescription = TextManager.GetText("event_frozenlake_opt5_res1");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }

        //====================================================
        public override void win()
        {
            getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
            getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty)); // GOLD
            getHouse().actLoot.execute();
        }
    }

    //====================================================
    // Rest 1
    [Serializable]
    public class EventActionRest1 : EventAction
    {
        //====================================================
        public EventActionRest1()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_rest");
            // Rest uses WorldConfig.restTime rather than the search time that most other actions
            // in this document use.
            elapseMinutes = WorldConfig.restTime;
        }

        //====================================================
        public override void execute()
        {
            this.setEventVisited();
            // Damage is applied first, so the group enters the following bandit fight already
            // weakened by loseHPUnitLess.
            Army.GetInstance().groupTakesDamages(WorldConfig.loseHPUnitLess);

            UIEventConfig ui = new UIEventConfig(getHouse());
            getHouse().addUnitGroup(new UnitGroupBandits(), this);

            ui.addChoices(false);
            ui.txtDescription = TextManager.GetText("event_frozenlake_opt5_res2");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }

        //====================================================
        public override void win()
        {
            // The payout matches the fight option's payout: group success text plus
            // EventLootBattle at the house difficulty.
            getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
            getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty)); // GOLD
            getHouse().actLoot.execute();
        }
    }
}
