/*
 * Runs the first prison variant, where the player helps either the prisoner or the guard. Each
 * side has a fight option and a non-fight option with the same label. The fight options set the
 * enemy group and register themselves on the house before the base fight logic runs, and they pay
 * battle loot on a win. The non-fight options need an assassin or a spearman and grant that unit
 * experience instead.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventPrison1 : EventPrison
{
    //====================================================
    public EventPrison1()
	{
		
    }

    //====================================================
    public override void create()
    {
        // The fight and non-fight versions of each side share one label; the unit-gated ones
        // differ only by requiredUnit.
        addOption(new EventActionFightPrisonner());
        addOption(new EventActionFightAssassin());
        addOption(new EventActionFightGuard());
        addOption(new EventActionFightSpearman());
        base.create();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_prison_opt1");
    }

    //====================================================
    // fight prisonner
    [Serializable]
    public class EventActionFightPrisonner : EventActionFight
    {
        //====================================================
        public EventActionFightPrisonner()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_help_prisonner");
            // Flags this option as a battle, unlike the unit-gated options that share its label.
            isBattle = true;
        }

        //====================================================
        public override void execute()
        {
            // Helping the prisoner means fighting the guards, so the enemy group is
            // UnitGroupGuard.
            getHouse().battleUnitGroup = new UnitGroupGuard();
            getHouse().actFight = this; // for post battle display

            // The enemy group and actFight are both assigned before control passes to
            // base.execute().
            base.execute();
        }

        //====================================================
        public override void endFightWin()
        {
            // Uses a fixed result text rather than the group's battle-success text, and battle
            // loot at the house's difficulty.
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_prison_opt1_res1");
            getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty)); // GOLD
            getHouse().actLoot.execute(); 
        }
    }

    //====================================================
    // fight guard
    [Serializable]
    public class EventActionFightGuard : EventActionFight
    {
        //====================================================
        public EventActionFightGuard()
        {
        }

        //====================================================
        public override void init()
        {
            name = TextManager.GetText("event_choice_help_guard");
            isBattle = true;
        }

        //====================================================
        public override void execute()
        {
            // Helping the guard means fighting the bandits, so the enemy group is
            // UnitGroupBandits.
            getHouse().battleUnitGroup = new UnitGroupBandits();
            getHouse().actFight = this; // for post battle display

            base.execute();
        }

        //====================================================
        public override void endFightWin()
        {
            // Same payout as the prisoner fight, with the second prison result text.
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_prison_opt1_res2");
            getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty)); // GOLD
            getHouse().actLoot.execute(); 
        }
    }

    //====================================================
    // assassin
    [Serializable]
    public class EventActionFightAssassin : EventAction
    {
        //====================================================
        public EventActionFightAssassin()
        {
        }

        //====================================================
        public override void init()
        {
            // Offered only with an assassin; it resolves the prisoner's side without a battle,
            // under the same label as the prisoner fight.
            requiredUnit = BattleConfig.UnitType.Assassin;
            name = TextManager.GetText("event_choice_help_prisonner");
        }

        //===============================================================
        public override void execute()
        {
            this.setEventVisited();
            // Grants the gainXPUnit100 amount to the assassin type, then redisplays the choices.
            Army.GetInstance().unitGainXP(BattleConfig.UnitType.Assassin, WorldConfig.gainXPUnit100);

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_prison_opt1_res3");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }

    }

    //====================================================
    // spearman
    [Serializable]
    public class EventActionFightSpearman : EventAction
    {
        //====================================================
        public EventActionFightSpearman()
        {
        }

        //====================================================
        public override void init()
        {
            // Offered only with a spearman; it resolves the guard's side without a battle, under
            // the guard-fight label.
            requiredUnit = BattleConfig.UnitType.SpearMan;
            name = TextManager.GetText("event_choice_help_guard");
        }

        //===============================================================
        public override void execute()
        {
            this.setEventVisited();
            // Same XP award as the assassin option, applied to the spearman type.
            Army.GetInstance().unitGainXP(BattleConfig.UnitType.SpearMan, WorldConfig.gainXPUnit100);

            UIEventConfig ui = new UIEventConfig(getHouse());
            ui.addChoices();
            ui.txtDescription = TextManager.GetText("event_prison_opt1_res4");
            UnitySingletonPersistent<UIGame>.Instance.display(ui);
        }

    }

}
