/*
 * Defines a quest inside a military site whose texts are all localized lookups, with the
 * investigate and ignore labels for accepting and declining. Once the result is dispatched, the
 * options are replaced by a single fight against guards, and the txtRes1 text is shown. Winning
 * that fight runs the base win handling and then chooseReward.
 */
using System;
using UnityEngine;

[Serializable]
public class EventMilitaryGenericListQuest1 : EventQuest
{
    public EventMilitaryGenericListQuest1() : base()
    {
    }

    public override string txtIntro()
    {
        return TextManager.GetText("event_genmil_opt21");
    }

    public override string txtAccept()
    {
        return TextManager.GetText("event_genmil_opt21_res1a");
    }

    public override string txtDecline()
    {
        return TextManager.GetText("event_genmil_opt21_res1b");
    }

    public override string txtRes1()
    {
        return TextManager.GetText("event_genmil_opt21b");
    }

    public override string txtRes2()
    {
        return string.Empty;
    }

    public override string txtQuestAccept()
    {
        return TextManager.GetText("event_choice_investigate");
    }
    
    public override string txtQuestDecline()
    {
        return TextManager.GetText("event_choice_ignore");
    }

    public override void dispatchResult()
    {
        base.dispatchResult();
        UIEventConfig choice = new UIEventConfig(this);
        // Options are cleared and the guard group assigned before actFight is re-added, so the
        // fight is the only choice. addChoices is called after the list is rebuilt.
        this.options.Clear();
        this.battleUnitGroup = new UnitGroupGuard();
        this.addOption(this.actFight);
        choice.addChoices(false);
        choice.txtDescription = this.txtRes1();
        UnitySingletonPersistent<UIGame>.Instance.display(choice);
    }

    public override void endFightWin()
    {
        // Base win handling runs before the reward is chosen.
        base.endFightWin();
        this.chooseReward();
    }
}
