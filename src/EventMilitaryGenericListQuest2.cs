/*
 * Defines a quest inside a military site with localized texts and the investigate and ignore
 * labels. Once the result is dispatched, the options are replaced by a single fight, here against
 * bandits, and the txtRes1 text is shown. Winning runs the base win handling and then
 * chooseReward.
 */
using System;
using UnityEngine;

[Serializable]
public class EventMilitaryGenericListQuest2 : EventQuest
{
    public EventMilitaryGenericListQuest2() : base()
    {
    }

    public override string txtIntro()
    {
        return TextManager.GetText("event_genmil_opt22");
    }

    public override string txtAccept()
    {
        return TextManager.GetText("event_genmil_opt22_res1a");
    }

    public override string txtDecline()
    {
        return TextManager.GetText("event_genmil_opt22_res1b");
    }

    public override string txtRes1()
    {
        return TextManager.GetText("event_genmil_opt22b");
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
        // The options are cleared and the bandit group assigned before actFight is re-added,
        // leaving the fight as the only choice. addChoices comes after the rebuild.
        this.options.Clear();
        this.battleUnitGroup = new UnitGroupBandits();
        this.addOption(this.actFight);
        choice.addChoices(false);
        choice.txtDescription = this.txtRes1();
        UnitySingletonPersistent<UIGame>.Instance.display(choice);
    }

    public override void endFightWin()
    {
        // chooseReward follows the base win handling.
        base.endFightWin();
        this.chooseReward();
    }
}
