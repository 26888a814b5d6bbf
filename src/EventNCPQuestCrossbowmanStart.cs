/// <summary>
/// Supplies the text and portraits for the crossbowman quest's opening by overriding the hooks of
/// the base start-quest class. Each text getter returns a localized string looked up by key, and
/// each portrait getter returns the CrossBowMan quest sprite. The constructor sets unitType to
/// CrossBowMan. The shared accept and decline labels are used for the two choices.
/// </summary>
public class EventNCPQuestCrossbowmanStart : EventNCPQuestStart
{
	public EventNCPQuestCrossbowmanStart()
	{
		// Sets the unit type the base start-quest class works with for this quest.
		unitType = BattleConfig.UnitType.CrossBowMan;
	}

	//event_mercquest_meledar_intro1
	public override string getIntro1 ()
	{
		return TextManager.GetText ("event_mercquest_meledar_intro1");
	}

	public override string getIntro1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.CrossBowMan);
	}

//	event_mercquest_meledar_intro2
	public override string getIntro2 ()
	{
		return TextManager.GetText ("event_mercquest_meledar_intro2");
	}

	public override string getIntro2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.CrossBowMan);
	}

//	event_mercquest_meledar_opt1
	public override string getOpt1 ()
	{
		return TextManager.GetText ("event_mercquest_meledar_opt1");
	}

	public override string getOpt1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.CrossBowMan);
	}

//	event_mercquest_meledar_opt1_res1
	public override string getOpt1Res1 ()
	{
		return TextManager.GetText ("event_mercquest_meledar_opt1_res1");
	}

	public override string getOpt1Res1Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.CrossBowMan);
	}
	//	event_mercquest_meledar_opt1_res2
	public override string getOpt1Res2 ()
	{
		return TextManager.GetText ("event_mercquest_meledar_opt1_res2");
	}

	public override string getOpt1Res2Portrait ()
	{
		return UnitUtils.getSpriteQuestName(BattleConfig.UnitType.CrossBowMan);
	}


//	event_choice_accept
	public override string getOpt1ChoiceOk ()
	{
		return TextManager.GetText ("event_choice_accept");
	}

//	event_choice_decline
	public override string getOpt1ChoiceNotOk ()
	{
		return TextManager.GetText ("event_choice_decline");
	}
}
