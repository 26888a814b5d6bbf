/// <summary>
/// Supplies the text and portraits for the assassin quest's opening by filling in the hooks of the
/// base start-quest class. Each text getter returns a localized string looked up by key, and each
/// portrait getter returns the Assassin quest sprite. The constructor sets unitType to Assassin.
/// Unlike the end-quest classes, it builds no screens of its own; the base class decides how these
/// pieces are put together.
/// </summary>
public class EventNCPQuestAssassinStart : EventNCPQuestStart
{

	public EventNCPQuestAssassinStart()
	{
		// Sets the unit type the base start-quest class works with for this quest.
		unitType = BattleConfig.UnitType.Assassin;
	}

	//event_mercquest_jeda_intro1
	public override string getIntro1 ()
	{
		return TextManager.GetText ("event_mercquest_jeda_intro1");
	}

	public override string getIntro1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
	}

	//	event_mercquest_jeda_intro2
	public override string getIntro2 ()
	{
		return TextManager.GetText ("event_mercquest_jeda_intro2");
	}

	public override string getIntro2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
	}

	//	event_mercquest_jeda_opt1
	public override string getOpt1 ()
	{
		return TextManager.GetText ("event_mercquest_jeda_opt1");
	}

	public override string getOpt1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
	}

	//	event_mercquest_jeda_opt1_res1
	public override string getOpt1Res1 ()
	{
		return TextManager.GetText ("event_mercquest_jeda_opt1_res1");
	}

	public override string getOpt1Res1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
	}
	//	event_mercquest_jeda_opt1_res2
	public override string getOpt1Res2 ()
	{
		return TextManager.GetText ("event_mercquest_jeda_opt1_res2");
	}

	public override string getOpt1Res2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
	}

	//	event_choice_accept
	public override string getOpt1ChoiceOk ()
	{
		// The accept label is shared with the other start quests; only the decline label below is
		// specific to this one.
		return TextManager.GetText ("event_choice_accept");
	}

	//	event_choice_no_time_to_lose
	public override string getOpt1ChoiceNotOk ()
	{
		return TextManager.GetText ("event_choice_no_time_to_lose");
	}
}
