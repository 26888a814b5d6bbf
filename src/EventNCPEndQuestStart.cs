/// <summary>
/// Opens the final quest as a three-screen exchange: evtDispatch shows a Vampire line, opt2 a Hero
/// reply, and opt3 a last Vampire line whose leave choice calls enableQuest. The constructor sets
/// unitType to Vampire for the base start-quest class.
/// </summary>
public class EventNCPEndQuestStart : EventNCPQuestStart
{

	public EventNCPEndQuestStart()
	{
		unitType = BattleConfig.UnitType.Vampire;
	}

	public override void evtDispatch ()
	{
		var evt = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt1"));
		evt.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
		evt.addChoice (TextManager.GetText ("story_choice_continue"),opt2);
		UIGame.Instance.display (evt);
	}

	public void opt2()
	{
		var evt2 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt2"));
		evt2.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Hero);
		evt2.addChoice (TextManager.GetText ("story_choice_continue"),opt3);
		UIGame.Instance.display (evt2);
	}

	public void opt3()
	{
		var evt3 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt3"));
		evt3.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
		// This is the only screen with a leave choice, and it is the one that enables the quest.
		evt3.addChoice (TextManager.GetText ("story_choice_leave"), enableQuest);
		UIGame.Instance.display (evt3);
	}
}
