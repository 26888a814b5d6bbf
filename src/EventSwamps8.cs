/*
 * Eighth swamp variant, with four choices. Helping shows text only, and laughing costs the group 1
 * damage. Two options share the same label and grant XP, one to archers and one to spearmen. Each
 * of those two shows its own result text. No choice here produces loot or uses an item.
 */
using System;

[System.SerializableAttribute]
public class EventSwamps8 : EventSwamps
{
    public EventSwamps8()
    { 

    }

    public override void create()
    {
        addOption(new EventActionNormal1());
      
        addOption(new EventActionNormal2());

        addOption(new EventActionMercenary1());

        addOption(new EventActionMercenary2());

        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_swamps_opt8");
    }

    [System.SerializableAttribute]
    public class EventActionNormal1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_help");
        }

        public override void execute()
        {
            // This choice has no army effect; only the visit flag and the result text change.
            setEventVisited();

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt8_res1");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionNormal2 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_laugh_at");
        }

        public override void execute()
        {
            setEventVisited();

            // Laughing costs a flat 1 damage to the whole group.
            Army.GetInstance().groupTakesDamages(1);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt8_res2");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionMercenary1 : EventAction
    {
        public override void init()
        {
            base.init();
            // Archer is the unit type whose XP grows in execute.
            requiredUnit = BattleConfig.UnitType.Archer;
            name = TextManager.GetText("event_choice_be_facing");
        }

        public override void execute()
        {
            setEventVisited();

            // Only archers gain the WorldConfig.gainXPUnit50 amount.
            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt8_res3");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionMercenary2 : EventAction
    {
        public override void init()
        {
            base.init();
            requiredUnit = BattleConfig.UnitType.SpearMan;
            // The label key matches EventActionMercenary1. The two options differ only by required
            // unit, here SpearMan, and by result key opt8_res4.
            name = TextManager.GetText("event_choice_be_facing");
        }

        public override void execute()
        {
            setEventVisited();

            // Only spearmen gain XP from this option.
            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt8_res4");

            UIGame.Instance.display(appConfig);
        }
    }
}
