/// <summary>
/// Runs the closing dialogue of the final quest at the haunted manor. Once dispatchEvent succeeds,
/// dispatch and opt3 through opt8 each show one screen whose single continue choice calls the next
/// method, alternating Vampire and Hero portraits. opt9 adds a vampire unit group and offers its
/// choices through addChoices(false). endFightWin then shows two victory screens in a row, the
/// second leading to questSuccess. questSuccess unlocks the Hero quest and two achievements, marks
/// the event visited, deletes the quest and cancels with a callback that switches the world map
/// state.
/// </summary>
public class EventNCPEndQuestEnd : EventNCPQuestEnd
{
	public EventNCPEndQuestEnd() {
		// The tileset is set once, at construction; the other end-quest classes shown leave it as
		// the base class has it.
		battleTileset = TilesetLibrary.TILESET.TOWER_INTERIOR;
	}

	public override EventLibrary.BUILDING getBuilding ()
	{
		// The field is assigned before calling the base, so the base method sees this building;
		// getTitle below follows the same assign-then-delegate order.
		building = EventLibrary.BUILDING.NECRO_HAUNTED_MANOR;
		return base.getBuilding ();
	}

	public override string getTitle ()
	{
		title = TextManager.GetText ("event_haunted_manor_name");
		return base.getTitle ();
	}

	public override void dispatch ()
	{
		// Nothing is shown when dispatchEvent returns false, so the dialogue chain only starts
		// once it passes.
		if (!dispatchEvent())
			return;

		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt4"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
		// Each screen's single continue choice chains to the next method: dispatch, opt3, opt4 and
		// so on up to opt9.
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"), opt3);
		UIGame.Instance.display (eventStart);
	}

	public void opt3()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt5"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Hero);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"), opt4);
		UIGame.Instance.display (eventStart);
	}

	public void opt4()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt6"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"), opt5);
		UIGame.Instance.display (eventStart);
	}

	public void opt5()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt7"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Hero);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"), opt6);
		UIGame.Instance.display (eventStart);
	}

	public void opt6()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt8"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"), opt7);
		UIGame.Instance.display (eventStart);
	}

	public void opt7()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt9"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Hero);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"), opt8);
		UIGame.Instance.display (eventStart);
	}

	public void opt8()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt10"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Vampire);
		eventStart.addChoice (TextManager.GetText ("story_choice_continue"), opt9);
		UIGame.Instance.display (eventStart);
	}
	public void opt9()
	{
		var eventStart = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt11"));
		eventStart.portrait = UnitUtils.getSpriteQuestName(BattleConfig.UnitType.Hero);
		// Unlike the earlier screens, no continue callback is attached here; the screen's choices
		// come from addChoices(false) after the vampire group has been added.
		addUnitGroup (new UnitGroupVampire());
		eventStart.addChoices (false);
		UIGame.Instance.display (eventStart);
	}

	public override void endFightWin ()
	{
		// Neither victory screen sets a portrait, unlike the dialogue before the fight.
		var evt2 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt12"));
		evt2.addChoice (TextManager.GetText ("event_choice_continue"), win2);
		UIGame.Instance.display (evt2);
	}

	public void win2()
	{
		var evt3 = new UIEventConfig(this, TextManager.GetText ("event_mercquest_fin_opt13"));
		// The last continue choice calls questSuccess, which ends the event.
		evt3.addChoice (TextManager.GetText ("event_choice_continue"), questSuccess);
		UIGame.Instance.display (evt3);
	}

	public override void questSuccess ()
	{
		// This override does not call base.questSuccess, unlike the other end quests shown; it
		// marks the event visited and deletes the quest itself.
		MetaGame.GetInstance ().unlockNCPQuest(BattleConfig.UnitType.Hero);
		Singleton<AchievementLibrary>.Instance.unlock ("ACH_THE_VAMPIRE");
		Singleton<AchievementLibrary>.Instance.unlock("ACH_HERO");
		visited = true;
		deleteQuest ();
		// The world map state change is passed as the cancel callback instead of being run
		// directly, so it takes effect through cancel.
		cancel (() => {
			WorldMapState.GetInstance().changeState(WorldMapState.State.NCPAllQuestEnd);
		});
	}
}
