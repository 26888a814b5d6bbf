/*
 * First swamp variant, with five choices. Each choice marks the event visited, applies at most one
 * army effect, then shows a result text with follow-up choices. Three choices grant XP: one to the
 * whole group, one to crossbowmen and one to scouts. One escape costs the group 1 damage and the
 * other has no effect beyond its text. The options and the leave flag on the entry action are set
 * before base.create runs.
 */
using System;

[System.SerializableAttribute]
public class EventSwamps1 : EventSwamps
{
    public EventSwamps1()
    {

    }

    public override void create()
    {
        addOption(new EventActionNormal1());

        addOption(new EventActionMercenary1());

        addOption(new EventActionMercenary2());

        addOption(new EventActionRunaway1());

        addOption(new EventActionRunaway2());

        // displayLeave is turned off on the entry action here; EventSwamps9 is the only other
        // variant that does this.
        actEnter.displayLeave = false;

        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_swamps_opt1");
    }

    [System.SerializableAttribute]
    public class EventActionNormal1 : EventAction
    {
        /// <summary>
        /// The label is assigned after base.init, so this name is the one that stays on the option.
        /// </summary>
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_to_approch");
        }

        public override void execute()
        {
            // Every execute in these variants calls setEventVisited first, before any reward, cost
            // or dialog.
            setEventVisited();

            // Every member of the group receives the fixed WorldConfig.gainXPGroup50 amount, with
            // no unit requirement.
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);

            // Each result builds a fresh dialog bound to this event's house, adds its follow-up
            // choices and sets the description before display.
            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt1_res1");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionMercenary1 : EventAction
    {
        public override void init()
        {
            base.init();
            // requiredUnit is set here and read back in execute, so the XP goes to the same unit
            // type the option is keyed to.
            requiredUnit = BattleConfig.UnitType.CrossBowMan;
            name = TextManager.GetText("event_choice_cryptozoology");
        }

        public override void execute()
        {
            setEventVisited();

            // Only units of requiredUnit gain the WorldConfig.gainXPUnit50 amount; the rest of the
            // army is unchanged.
            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt1_res2");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionMercenary2 : EventAction
    {
        public override void init()
        {
            base.init();
            // Same pattern as EventActionMercenary1, keyed to scouts instead of crossbowmen.
            requiredUnit = BattleConfig.UnitType.Scout;
            name = TextManager.GetText("event_choice_follow_eagle");
        }

        public override void execute()
        {
            setEventVisited();

            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt1_res3");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionRunaway1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_run_away_fast");
        }

        public override void execute()
        {
            setEventVisited();

            // Running away fast costs the whole group 1 damage; EventActionRunaway2 escapes with
            // no army change.
            Army.GetInstance().groupTakesDamages(1);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt1_res4");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionRunaway2 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_runaway");
        }

        public override void execute()
        {
            // Only the visit flag and the result text change for this escape.
            setEventVisited();

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt1_res5");

            UIGame.Instance.display(appConfig);
        }
    }
}
