/// <summary>
/// Supplies the opening text for the dark druid recruitment quest by overriding the base
/// start-quest text hooks with localized keys. Unlike the other start quests shown, it overrides no
/// second intro and no portrait getters, so those come from the base class. Its two choices are to
/// talk or to run away.
/// </summary>
public class EventNCPUnlockMaldaStart : EventNCPQuestStart
{

	public EventNCPUnlockMaldaStart()
	{
		unitType = BattleConfig.UnitType.DarkDruid;
	}

	//event_mercquest_hero_intro
	public override string getIntro1 ()
	{
		return TextManager.GetText ("event_mercquest_hero_intro");
	}

	//event_mercquest_hero_opt1
	public override string getOpt1 ()
	{
		return TextManager.GetText ("event_mercquest_hero_opt1");
	}

	//event_mercquest_hero_opt1_res1
	public override string getOpt1Res1 ()
	{
		return TextManager.GetText ("event_mercquest_hero_opt1_res1");
	}
	//	event_mercquest_hero_opt1_res2
	public override string getOpt1Res2 ()
	{
		return TextManager.GetText ("event_mercquest_hero_opt1_res2");
	}


	//	event_choice_talk_to
	public override string getOpt1ChoiceOk ()
	{
		return TextManager.GetText ("event_choice_talk_to");
	}

	//	event_choice_runaway
	public override string getOpt1ChoiceNotOk ()
	{
		return TextManager.GetText ("event_choice_runaway");
	}
}
