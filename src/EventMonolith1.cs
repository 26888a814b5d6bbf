/*
 * Defines the monolith variant. A colour id is rolled in init, and then the building sprite, the
 * enter text and the single "touch" option all branch on that id. Each touch action marks the
 * event visited, applies its effect, shows a result text and increments the profile's monolith
 * count. Touch4 also adds a teleport option to the house before the result is displayed.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;

[System.Serializable]
public class EventMonolith1 : EventMonolith
{
	[System.Serializable]
	public class EventActionTouch1: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_touch_monolith");
		}
		public override void execute() {
			setEventVisited();
			
			// Damages the whole group by WorldConfig.loseHPGroupLessLess.
			Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLessLess);

			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = TextManager.GetText("event_monolith_res_1");
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
			ProfileSettings.GetInstance().addMonolith();
		}
	}
	[System.Serializable]
	public class EventActionTouch2: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_touch_monolith");
		}
		public override void execute() {
			setEventVisited();
			// Assumes at least one available unit. After shuffling, units[0] is a random unit that
			// gets WorldConfig.gainXPUnit100, and its name is inserted into the result text.
			var units = Army.GetInstance().getUnitsAvailable();
			units.Shuffle();
			Army.GetInstance().unitGainXP(units[0].type, WorldConfig.gainXPUnit100);
			
			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = StringUtils.Format(TextManager.GetText("event_monolith_res_2"), units[0].getName());
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
			ProfileSettings.GetInstance().addMonolith();
		}
	}
	[System.Serializable]
	public class EventActionTouch3: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_touch_monolith");
		}
		public override void execute() {
			setEventVisited();
			
			// The whole group gains WorldConfig.gainXPGroup50.
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			
			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = TextManager.GetText("event_monolith_res_3");
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
			ProfileSettings.GetInstance().addMonolith();
		}
	}
	[System.Serializable]
	public class EventActionTouch4: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_touch_monolith");
		}
		public override void execute() {
			setEventVisited();

			// The destination is the start position of the tileset for the current quest's start
			// step. The action is added to the house before the menu is built, so it can appear
			// among the choices.
			EventActionTeleport act = new EventActionTeleport();
			act.destTile = TilesetStore.GetInstance().getHexaTilesetByQuestStep(WorldFloorStore.GetInstance().currentQuest.getStartPosStep()).startPos;
			act.name = TextManager.GetText("event_choice_continue");
			
			getHouse().addOption(act);
			
			UIEventConfig upd = new UIEventConfig(getHouse());
			// The result menu is built with addChoices(false), unlike the other touch actions.
			upd.addChoices(false);
			upd.txtDescription = TextManager.GetText("event_monolith_res_4");
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
			ProfileSettings.GetInstance().addMonolith();
		}
	}
	[System.Serializable]
	public class EventActionTouch5: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_touch_monolith");
			// 1440 minutes is 24 in-game hours that this action is set to take.
			elapseMinutes = 1440;
		}
		public override void execute() {
			setEventVisited();
			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = TextManager.GetText("event_monolith_res_5");
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
			ProfileSettings.GetInstance().addMonolith();
		}
	}
	[System.Serializable]
	public class EventActionTouch6: EventAction {
		public override void init() {
			name = TextManager.GetText("event_choice_touch_monolith");
		}
		public override void execute() {
			setEventVisited();
			// As in Touch2, the shuffle makes units[0] a random available unit, here damaged by
			// WorldConfig.loseHPUnitLess. At least one unit must be available.
			var units = Army.GetInstance().getUnitsAvailable();
			units.Shuffle();
			Army.GetInstance().unitTakesDamages(units[0].type, WorldConfig.loseHPUnitLess);
			
			UIEventConfig upd = new UIEventConfig(getHouse());
			upd.addChoices();
			upd.txtDescription = StringUtils.Format(TextManager.GetText("event_monolith_res_6"), units[0].getName());
			UnitySingletonPersistent<UIGame>.Instance.display(upd);
			ProfileSettings.GetInstance().addMonolith();
		}
	}
		
	/// <summary>
	/// Colour id: 0 dark, 1 yellow, 2 white, and 3 and 4 both red.
	/// </summary>
	public int idMonolith;
	/// <summary>
	/// Holds the last text picked by txtEnter.
	/// </summary>
	public string txtEnterChoose;
	
	override
	public EventHouse init() {
		// Rolled before base.init runs, so later calls to getBuilding, txtEnter and create see the
		// chosen colour.
		idMonolith = RandomConfig.Range(0, 5);
		return base.init();
	}
	
	override
	public EventLibrary.BUILDING getBuilding()
	{
		// Example: idMonolith 3 or 4 gives MONOLITH_RED. A value outside 0–4 falls through to the
		// plain MONOLITH building.
		if (idMonolith == 0)
			return EventLibrary.BUILDING.MONOLITH_DARK;
		else if (idMonolith == 1)
			return EventLibrary.BUILDING.MONOLITH_YELLOW;
		else if (idMonolith == 2)
			return EventLibrary.BUILDING.MONOLITH_WHITE;
		else if (idMonolith == 3)
			return EventLibrary.BUILDING.MONOLITH_RED;
		else if (idMonolith == 4)
			return EventLibrary.BUILDING.MONOLITH_RED;
		return EventLibrary.BUILDING.MONOLITH;
	}
	
	override
	public string txtEnter()
	{
		// Stores the chosen text in txtEnterChoose and returns it. A value outside 0–4 returns
		// whatever the field already held.
		if (idMonolith == 0)
			txtEnterChoose = TextManager.GetText("event_monolith_dark");
		else if (idMonolith == 1)
			txtEnterChoose = TextManager.GetText("event_monolith_yellow");
		else if (idMonolith == 2)
			txtEnterChoose = TextManager.GetText("event_monolith_white");
		else if (idMonolith == 3)
			txtEnterChoose = TextManager.GetText("event_monolith_red");
		else if (idMonolith == 4)
			txtEnterChoose = TextManager.GetText("event_monolith_red");
		return txtEnterChoose;
	}
	
	override
	public void create()
	{
		// Each branch wraps its touch action(s) in an EventActionMultiChoice and adds what
		// choose() returns. Example: a red monolith (3 or 4) lists Touch1 and Touch6, so it either
		// damages the group or damages one unit.
		if (idMonolith == 0)
			addOption(new EventActionMultiChoice().setChoice(new EventActionTouch2()).choose());
		else if (idMonolith == 1)
			addOption(new EventActionMultiChoice().setChoice(new EventActionTouch3()).choose());
		else if (idMonolith == 2)
			addOption(new EventActionMultiChoice().setChoice(new EventActionTouch4()).choose());
		else if (idMonolith == 3)
			addOption(new EventActionMultiChoice().setChoice(new EventActionTouch1()).setChoice(new EventActionTouch6()).choose());
		else if (idMonolith == 4)
			addOption(new EventActionMultiChoice().setChoice(new EventActionTouch1()).setChoice(new EventActionTouch6()).choose());

		base.create();
	}
}
