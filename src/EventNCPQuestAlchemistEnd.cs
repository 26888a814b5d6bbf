/*
 * Runs the dialogue and fight that end the alchemist NPC quest. dispatch() first checks
 * dispatchEvent(), then chains screens from opt3 to opt8. At each question one reply advances, and
 * a wrong reply shows a refusal and returns to the same question. opt8 adds a unit group,
 * endFightWin() shows a loot screen through the nested EventActionLoot1, and its callback opens
 * opt10, where leaving calls questSuccess().
 */
using System;
using UnityEngine;
public class EventNCPQuestAlchemistEnd : EventNCPQuestEnd
{

    public EventNCPQuestAlchemistEnd()
        : base()
    {
    }

    /// <summary>
    /// The building field is set before the base getter runs, so the base sees NECRO_EPIC_EVIL_DEN
    /// in it.
    /// </summary>
    public override EventLibrary.BUILDING getBuilding()
    {
        this.building = EventLibrary.BUILDING.NECRO_EPIC_EVIL_DEN;
        return base.getBuilding();
    }

    /// <summary>
    /// Same pattern: the localized title is stored before base.getTitle() is called.
    /// </summary>
    public override String getTitle()
    {
        this.title = TextManager.GetText("event_evil_den_name");
        return base.getTitle();
    }

    public override void dispatch()
    {
        // When the building was already visited or the quest is inactive, dispatchEvent() has
        // already shown the closing screen, so nothing else is displayed.
        if (!dispatchEvent())
        {
            return;
        }

        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_opt2"));
        // The portrait switches from the alchemist to the vampire at opt4 and back to the
        // alchemist in opt10.
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Alchimiste);
        eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.opt3);
        UIGame.Instance.display(eventConfig);
    }

    public void opt3()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_opt3"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Alchimiste);
        eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.opt4);
        UIGame.Instance.display(eventConfig);
    }

    public void opt4()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_opt4"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.opt5);
        UIGame.Instance.display(eventConfig);
    }

    public void opt5()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_opt5"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        // Only rep1 advances. The other four replies go to opt5NotOk, which loops back here, so
        // the question repeats until rep1 is chosen.
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep1"), this.opt5Ok);
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep2"), this.opt5NotOk);
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep3"), this.opt5NotOk);
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep4"), this.opt5NotOk);
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep5"), this.opt5NotOk);
        UIGame.Instance.display(eventConfig);
    }

    public void opt5Ok()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_ok1"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.opt6);
        UIGame.Instance.display(eventConfig);
    }

    public void opt5NotOk()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_not_ok"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        // Returns to opt5 rather than forward, so a wrong reply never ends the dialogue.
        eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.opt5);
        UIGame.Instance.display(eventConfig);
    }

    public void opt6()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_opt6"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep6"), this.opt6NotOk);
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep7"), this.opt6NotOk);
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep8"), this.opt6NotOk);
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep9"), this.opt6NotOk);
        // Here the advancing reply is the last one, rep10; rep6 to rep9 loop back through
        // opt6NotOk.
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep10"), this.opt6Ok);
        UIGame.Instance.display(eventConfig);
    }

    public void opt6Ok()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_ok2"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.opt7);
        UIGame.Instance.display(eventConfig);
    }

    public void opt6NotOk()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_not_ok"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.opt6);
        UIGame.Instance.display(eventConfig);
    }

    public void opt7()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_opt7"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep11"), this.opt7NotOk);
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep12"), this.opt7NotOk);
        // Only rep13, the third reply, advances to opt7Ok.
        eventConfig.addChoice(TextManager.GetText("event_mercquest_velana_rep13"), this.opt7Ok);
        UIGame.Instance.display(eventConfig);
    }

    public void opt7Ok()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_ok3"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.opt8);
        UIGame.Instance.display(eventConfig);
    }

    public void opt7NotOk()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_not_ok"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        eventConfig.addChoice(TextManager.GetText("story_choice_continue"), this.opt7);
        UIGame.Instance.display(eventConfig);
    }

    public void opt8()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_opt8"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
        // Adds the UnitGroupQuestAlchemist group to this event. Unlike the earlier screens, this
        // one passes no explicit handler, and its choices come from addChoices(false).
        this.addUnitGroup(new UnitGroupQuestAlchemist(), null, false);
        eventConfig.addChoices(false);
        UIGame.Instance.display(eventConfig);
    }

    public override void endFightWin()
    {
        // Opens a gold-and-item loot screen with custom text. The action's own init() sets
        // elapseMinutes to 0.
        EventActionLoot1 action = new EventActionLoot1();
        action.setEvent(this);
        action.txtLootCustom = TextManager.GetText("event_mercquest_velana_opt9");
        action.setLoot(new EventLootGoldItem());
        action.execute();
        // The callback is assigned after execute(). actTakeLoot() invokes it directly, so it has
        // to be set before the player takes the loot; opt10 then continues the chain.
        action.callback = this.opt10;
    }

    public void opt10()
    {
        UIEventConfig eventConfig = new UIEventConfig(this, TextManager.GetText("event_mercquest_velana_opt10"));
        eventConfig.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Alchimiste);
        // Leaving here is the only path to questSuccess() in this class.
        eventConfig.addChoice(TextManager.GetText("event_choice_leave"), this.questSuccess);
        UIGame.Instance.display(eventConfig);
    }

    public override void questSuccess()
    {
        // Unlocks the alchemist NPC quest in MetaGame and grants the ACH_VELANA achievement. Both
        // happen before the base method marks the building visited and removes the quest marker.
        MetaGame.GetInstance().unlockNCPQuest(BattleConfig.UnitType.Alchimiste);

        Singleton<AchievementLibrary>.Instance.unlock("ACH_VELANA");

        base.questSuccess();
    }

    /// <summary>
    /// Loot action used at the end of this quest. It spends no minutes and hands control back
    /// through callback once the loot is taken.
    /// </summary>
    [Serializable]
    public class EventActionLoot1 : EventActionLoot
    {
        /// <summary>
        /// Excluded from serialization, so a deserialized instance has a null callback until it is
        /// assigned again.
        /// </summary>
        [NonSerialized]
        [DoNotSerialize]
        public Action callback;

        public EventActionLoot1()
            : base()
        {
        }

        public override void init()
        {
            base.init();
            // Runs after base.init(), so it overrides whatever elapseMinutes the base set.
            this.elapseMinutes = 0;
        }

        public override void actTakeLoot()
        {
            // Takes every loot item, drops the loot reference and clears isDiscovered before
            // invoking the callback, so the action holds no loot when the next screen opens.
            this.loot.takeAll();
            this.loot = null;
            this.isDiscovered = false;
            this.callback();
        }
    }
}
