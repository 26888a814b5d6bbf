/*
 * Defines the hostile castle variant. dispatch places a guard unit group and offers a "defy"
 * fight, and winning that fight marks the event visited and shows the result.
 */
using UnityEngine;
using Assets.Scripts.UI.Management;

[System.Serializable]
public class EventCastle3 : EventCastle
{
	override
	public void dispatch()
	{
		// The guard group must be added before the menu is shown, so that actFight has enemies to
		// fight.
		addUnitGroup(new UnitGroupGuard(), null);

		UIEventConfig upd = new UIEventConfig(this);
		upd.txtDescription = txtEnter();
		upd.addChoice(actFight, TextManager.GetText("event_choice_defy"));
		upd.addOptCancelEvt();
		UnitySingletonPersistent<UIGame>.Instance.display(upd);
	}
	/// <summary>
	/// Sets visited directly, because this variant has no EventAction that calls setEventVisited().
	/// </summary>
	override
	public void endFightWin() {
		visited = true;
		UIEventConfig upd = new UIEventConfig(this);
		upd.txtDescription = TextManager.GetText("event_castle_evil_res");
		upd.addChoices();
		UnitySingletonPersistent<UIGame>.Instance.display(upd);
	}
	override
	public string txtEnter()
	{
		return TextManager.GetText("event_castle_evil");;
	}
}
