/// <summary>
/// Runs the end of the assassin quest as a crypt puzzle, with the Assassin portrait on every
/// screen. At the tile and door stages, wrong picks start a fight through addUnitGroup and
/// addChoices(false) and record the stage in stepBattle, while the right pick moves straight on.
/// endFightWin reads stepBattle to resume at the next stage, so a won fight rejoins the path a
/// correct pick would have taken. At the last stage only one of four choices reaches questSuccess;
/// the other three show their own result and leave through cancel.
/// </summary>
public class EventNCPQuestAssassinEnd : EventNCPQuestEnd
{
	/// <summary>
	/// Records which fight was started last: 1 for the tile stage, 2 for the door stage.
	/// endFightWin uses it to choose where to resume; each fight method overwrites it before the
	/// fight begins.
	/// </summary>
	public int stepBattle = 1;

	public EventNCPQuestAssassinEnd(){
	}

	public override EventLibrary.BUILDING getBuilding ()
	{
		building = EventLibrary.BUILDING.NECRO_CRYPT;
		return base.getBuilding ();
	}

	public override string getTitle ()
	{
		title = TextManager.GetText ("event_crypt_name");
		return base.getTitle ();
	}

	public override void dispatch ()
	{
		if (!dispatchEvent())
			return;

		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt2"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"), opt3);
		UIGame.Instance.display (eventStart);
	}

	public void opt3()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt3"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		// Two of the three tile choices lead to a fight; only the third skips it and goes straight
		// to the door stage.
		eventStart.addChoice (TextManager.GetText ("event_choice_walk_black_tile"), opt3Fight);
		eventStart.addChoice (TextManager.GetText ("event_choice_walk_white_tile"), opt3Fight);
		eventStart.addChoice (TextManager.GetText ("event_choice_walk_white_dark_tile"),opt3Ok);
		UIGame.Instance.display (eventStart);
	}
	public void opt3Fight()
	{
		var evt2 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt3_res1"));
		evt2.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		// Setting 1 makes endFightWin return to the door stage (opt4) after a win.
		stepBattle = 1;
		// Options and bParams are reset before the group is added, so a door fight set up after a
		// tile fight does not build on the earlier fight's setup.
		options.Clear ();
		bParams = null;
		addUnitGroup (new UnitGroupQuestAssassinEnd1());
		evt2.addChoices (false);
		UIGame.Instance.display (evt2);
	}

	public void opt3Ok()
	{
		var evt2 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt3_res3"));
		evt2.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		evt2.addChoice(TextManager.GetText ("story_choice_continue"),opt4);
		UIGame.Instance.display (evt2);
	}

	public void opt4()
	{
		var evt3 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt4"));
		evt3.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		// Only the left door avoids a fight; the center and right doors both go to opt4Fight.
		evt3.addChoice(TextManager.GetText ("event_choice_door_left"),opt4Ok);
		evt3.addChoice(TextManager.GetText ("event_choice_door_center"),opt4Fight);
		evt3.addChoice(TextManager.GetText ("event_choice_door_right"),opt4Fight);
		UIGame.Instance.display (evt3);
	}

	public void opt4Fight()
	{
		var evt2 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt4_res2"));
		evt2.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		// Setting 2 makes endFightWin continue to the final stage (opt5) after a win.
		stepBattle = 2;
		options.Clear ();
		bParams = null;
		addUnitGroup (new UnitGroupQuestAssassinEnd2());
		evt2.addChoices (false);
		UIGame.Instance.display (evt2);
	}

	public void opt4Ok()
	{
		var evt2 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt4_res1"));
		evt2.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		evt2.addChoice(TextManager.GetText ("story_choice_continue"), opt5);
		UIGame.Instance.display (evt2);
	}

	public void opt5()
	{
		var evt3 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt5"));
		evt3.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		// Only attracting enemies completes the quest; the other three choices each show their own
		// result text and end the event without success.
		evt3.addChoice(TextManager.GetText ("event_choice_attract_enemies"),opt5Ok);
		evt3.addChoice(TextManager.GetText ("event_choice_teleport"),opt5Cancel1);
		evt3.addChoice(TextManager.GetText ("event_choice_make_you_invisible"),opt5Cancel2);
		evt3.addChoice(TextManager.GetText ("event_choice_poison_enemy"),opt5Cancel3);
		UIGame.Instance.display (evt3);
	}

	public void opt5Ok()
	{
		var evt3 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt5_res1"));
		evt3.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		evt3.addChoice (TextManager.GetText ("story_choice_continue"),questSuccess);
		UIGame.Instance.display (evt3);
	}

	public void opt5Cancel1()
	{
		var evt3 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt5_res2"));
		evt3.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		// Leaving here calls cancel without unlocking the quest or its achievement.
		evt3.addChoice (TextManager.GetText ("event_choice_leave"), cancel);
		UIGame.Instance.display (evt3);
	}

	public void opt5Cancel2()
	{
		var evt3 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt5_res3"));
		evt3.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		evt3.addChoice (TextManager.GetText ("event_choice_leave"), cancel);
		UIGame.Instance.display (evt3);
	}

	public void opt5Cancel3()
	{
		var evt3 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_jeda_opt5_res4"));
		evt3.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Assassin);
		evt3.addChoice (TextManager.GetText ("event_choice_leave"), cancel);
		UIGame.Instance.display (evt3);
	}

	public override void endFightWin ()
	{
		// Example: a wrong tile sets stepBattle to 1, so a win resumes at the door stage; a wrong
		// door sets 2, so a win resumes at the final choice. Any value other than 1 takes the else
		// branch.
		if (stepBattle == 1) {
			opt4 ();
		} else {
			opt5 ();
		}
	}

	public override void questSuccess ()
	{
		// The unlock and achievement happen before the shared base handling runs.
		MetaGame.GetInstance ().unlockNCPQuest(BattleConfig.UnitType.Assassin);
		Singleton<AchievementLibrary>.Instance.unlock ("ACH_JEDA");
		base.questSuccess ();
	}

}
