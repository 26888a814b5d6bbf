/*
 * Ninth swamp variant, marked HARD and hiding the leave option on entry. It is the only variant
 * here that overrides endFightWin. Listening adds a UnitGroupWolves to the house. After a won
 * fight, battle loot is built from the stored difficulty. Two other options grant XP to scouts or
 * dark druids, and running away shows text only.
 */
using UnityEngine;
using System;

[System.SerializableAttribute]
public class EventSwamps9 : EventSwamps
{
    public EventSwamps9()
    {

    }

    public override void create()
    {
        addOption(new EventActionNormal1());

        addOption(new EventActionMercenary1());

        addOption(new EventActionMercenary2());

        addOption(new EventActionRunaway1());

        actEnter.displayLeave = false;

        // difficulty is set before base.create and is read again in endFightWin to configure the
        // battle loot.
        difficulty = HexaEvent.DIFFICULTY.HARD;


        base.create();
    }

    public override void endFightWin()
    {
        // The victory text comes from battleUnitGroup's own txtBattleSuccess rather than a swamp
        // text key.
        actLoot.txtLootCustom = battleUnitGroup.txtBattleSuccess();

        // Battle loot takes the difficulty set in create, HARD here.
        actLoot.setLoot(new EventLootBattle().setDifficulty(difficulty));

        actLoot.execute();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_swamps_opt9");
    }

    [System.SerializableAttribute]
    public class EventActionNormal1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_listen");
        }

        public override void execute()
        {
            setEventVisited();

            // The dialog is created before the unit group is added, but it is displayed only after
            // the group is in the house.
            UIEventConfig appConfig = new UIEventConfig(getHouse());

            // The wolf group is attached to this event's house, which getHouse returns.
            getHouse().addUnitGroup(new UnitGroupWolves());

            // addChoices is called with false here, unlike the no-argument call in every other
            // result of these variants.
            appConfig.addChoices(false);

            appConfig.txtDescription = TextManager.GetText("event_swamps_opt9_res1");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionMercenary1 : EventAction
    {
        public override void init()
        {
            base.init();
            // Scout is the unit type whose XP grows.
            requiredUnit = BattleConfig.UnitType.Scout;
            name = TextManager.GetText("event_choice_console");
        }

        public override void execute()
        {
            setEventVisited();

            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt9_res2");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionMercenary2 : EventAction
    {
        public override void init()
        {
            base.init();
            // DarkDruid receives the XP; the label reuses the cryptozoology key.
            requiredUnit = BattleConfig.UnitType.DarkDruid;
            name = TextManager.GetText("event_choice_cryptozoology");
        }

        public override void execute()
        {
            setEventVisited();

            Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);


            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt9_res3");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionRunaway1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_runaway");
        }

        public override void execute()
        {
            // This escape changes nothing but the visit flag.
            setEventVisited();

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt9_res4");

            UIGame.Instance.display(appConfig);
        }
    }
}
