/// <summary>
/// Runs the end of the crossbowman quest in the crypt. dispatch, opt3 and opt4 show three dialogue
/// screens with the CrossBowMan portrait, and opt4 adds the crossbowman unit group and offers fight
/// choices through addChoices(false). After a win, endFightWin shows a closing screen whose leave
/// choice calls questSuccess, which unlocks the CrossBowMan quest and its achievement and then runs
/// the base success handling.
/// </summary>
public class EventNCPQuestCrossbowmanEnd : EventNCPQuestEnd
{
	public EventNCPQuestCrossbowmanEnd() {
	}

	public override EventLibrary.BUILDING getBuilding ()
	{
		// Uses the same crypt building and title as the assassin end quest.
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

		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_meledar_opt2"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.CrossBowMan);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"),opt3);
		UIGame.Instance.display (eventStart);
	}
	public void opt3()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_meledar_opt3"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.CrossBowMan);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"),opt4);
		UIGame.Instance.display (eventStart);
	}
	public void opt4()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_meledar_opt4"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.CrossBowMan);
		// The group is added before addChoices(false), and the screen attaches no continue
		// callback of its own.
		addUnitGroup (new UnitGroupQuestCrossbowman());
		eventStart.addChoices (false);
		UIGame.Instance.display (eventStart);
	}

	public override void endFightWin ()
	{
		var evt3 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_meledar_opt5"));
		evt3.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.CrossBowMan);
		evt3.addChoice (TextManager.GetText ("event_choice_leave"), questSuccess);
		UIGame.Instance.display (evt3);
	}


	public override void questSuccess ()
	{
		MetaGame.GetInstance ().unlockNCPQuest(BattleConfig.UnitType.CrossBowMan);
		Singleton<AchievementLibrary>.Instance.unlock ("ACH_MELEDAR");
		// The quest unlock and achievement come before the base handling.
		base.questSuccess ();
	}
}
