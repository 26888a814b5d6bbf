/*
 * Supplies the alchemist's text and portraits to the quest-start flow of EventNCPQuestStart. Each
 * getter returns a localized velana string or the alchemist's quest sprite name, and the base
 * class decides from them which screens to show.
 */
using UnityEngine;

public class EventNCPQuestAlchemistStart : EventNCPQuestStart
{
    public EventNCPQuestAlchemistStart()
        : base()
    {
        // The base createIndicator() uses unitType to pick the quest indicator sprite.
        this.unitType = BattleConfig.UnitType.Alchimiste;
    }

    public override string getIntro1()
    {
        return TextManager.GetText("event_mercquest_velana_intro1");
    }

    public override string getIntro1Portrait()
    {
        return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Alchimiste);
    }

    public override string getIntro2()
    {
        // The base skips to startQuest() when this text equals String.Empty, so a key resolving to
        // an empty string would drop the intro2 screen.
        return TextManager.GetText("event_mercquest_velana_intro2");
    }

    public override string getIntro2Portrait()
    {
        return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Alchimiste);
    }

    public override string getIntro3()
    {
        return TextManager.GetText("event_mercquest_velana_intro3");
    }

    public override string getIntro3Portrait()
    {
        return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Alchimiste);
    }

    public override string getOpt1()
    {
        return TextManager.GetText("event_mercquest_velana_opt1");
    }

    public override string getOpt1Portrait()
    {
        return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Alchimiste);
    }

    public override string getOpt1Res1()
    {
        return TextManager.GetText("event_mercquest_velana_opt1_res1");
    }

    public override string getOpt1Res1Portrait()
    {
        return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Alchimiste);
    }

    public override string getOpt1Res2()
    {
        return TextManager.GetText("event_mercquest_velana_opt1_res2");
    }

    public override string getOpt1Res2Portrait()
    {
        return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Alchimiste);
    }

    public override string getOpt1ChoiceOk()
    {
        // Labels for the final question. Accept leads through opt1 to enableQuest(), and decline
        // leads through optLeave to disableQuest().
        return TextManager.GetText("event_choice_accept");
    }

    public override string getOpt1ChoiceNotOk()
    {
        return TextManager.GetText("event_choice_decline");
    }
}
