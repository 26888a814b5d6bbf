/*
 * Seventh swamp variant, built around a fishing rod. A long dreaming choice hands out a
 * UNIQUE_FISHING_ROD through the loot action. A plain dreaming choice gives the group XP. A fish
 * option is keyed to one rod and only shows text, without consuming it.
 */
using System;

[System.SerializableAttribute]
public class EventSwamps7 : EventSwamps
{
    public EventSwamps7()
    {

    }

    public override void create()
    {
        addOption(new EventActionNormal1());

        addOption(new EventActionNormal2());

        // The rod requirement is attached, but EventActionItem1.execute never reads itemRequired,
        // so the rod is kept.
        addOption(new EventActionItem1().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_FISHING_ROD, 1)));


        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_swamps_opt7");
    }

    [System.SerializableAttribute]
    public class EventActionNormal1 : EventAction
    {
        public override void init()
        {
            base.init();
            // Nine hours expressed in minutes: 60 * 9 = 540.
            elapseMinutes = 60 * 9;

            // The float division keeps fractional hours before rounding: 540 / 60f = 9.0 gives 9.
            // A value of 90 minutes would give 1.5, which rounds to 2.
            int elapseHour = UnityEngine.Mathf.RoundToInt(elapseMinutes / 60f);

            // The label is the choice text followed by the formatted hour count, so it shows 9
            // with the current setting.
            name = TextManager.GetText("event_choice_dream_fish") + " " + StringUtils.Format(TextManager.GetText("ui_rest_hours"), elapseHour);
        }

        public override void execute()
        {
            setEventVisited();

            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_swamps_opt7_res1");
            // Custom loot holding one UNIQUE_FISHING_ROD, added with no quantity call.
            getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.UNIQUE_FISHING_ROD));

            getHouse().actLoot.execute();
        }
    }

    [System.SerializableAttribute]
    public class EventActionNormal2 : EventAction
    {
        public override void init()
        {
            base.init();
            // Same label key as EventActionNormal1 but without the hours suffix or an
            // elapseMinutes setting.
            name = TextManager.GetText("event_choice_dream_fish");
        }

        public override void execute()
        {
            setEventVisited();

            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt7_res2");

            UIGame.Instance.display(appConfig);
        }
    }

    [System.SerializableAttribute]
    public class EventActionItem1 : EventAction
    {
        public override void init()
        {
            base.init();
            name = TextManager.GetText("event_choice_fish");
        }

        public override void execute()
        {
            // Only the visit flag and the text change.
            setEventVisited();

            UIEventConfig appConfig = new UIEventConfig(getHouse());
            appConfig.addChoices();
            appConfig.txtDescription = TextManager.GetText("event_swamps_opt7_res3");

            UIGame.Instance.display(appConfig);
        }
    }
}
