/*
 * Drives a hostile encounter: create builds the option list, dispatch prepares the battle and
 * shows the intro with the visible options, and terminate waits briefly before disBattleEnd grants
 * and shows the battle loot through the shared actReward. Subclasses supply the texts.
 */
using UnityEngine;
using Holoville.HOTween;

public class EventEnemy : EventNPC
{
	/// <summary>
	/// Reward action linked back to this event; disBattleEnd fills in its loot and executes it.
	/// </summary>
	public EventActionReward actReward;

	public EventEnemy ()
	{
		actReward = new EventActionReward ();
		actReward.init ();
		actReward.evtLinked = this;
		canRush = false;
	}
	
	/// <summary>
	/// Options are added in this order: fight, whatever base.create adds, the battle group's
	/// actions, then Leave only outside buildings.
	/// </summary>
	public override void create ()
	{
		addOption (actFight);
		base.create ();
		foreach (EventAction action in this.getBattle().getActions()) {
			addOption(action);
		}
		if (!isInBuilding) {
			addOption(new EventActionLeave());
		}
	}
	
	public override void load() {
		base.load();
		if (!isInBuilding) {
			WorldMapUI.GetInstance().getInformationByEvent(this).showDifficulty(difficulty);
		}
	}
	
	public virtual string txtIntro() { return string.Empty;}
	
	public virtual string txtBattleSuccess() { return string.Empty;}
	
	public override void dispatch ()
	{
		base.dispatch ();
		prepareBattle ();
		UIEventConfig config = new UIEventConfig (this);
		config.txtDescription = this.txtIntro ();
		// Options whose canShowChoice returns false stay in options but are left out of the
		// window.
		foreach (EventAction evtAction in this.options) {
			if (evtAction.canShowChoice()) {
				config.addChoice (evtAction);
			}
		}
		UnitySingletonPersistent<UIGame>.Instance.display (config);
	}

	public override void terminate ()
	{
		base.terminate ();
		// A zero-length tween to the transform's current position moves nothing; its only effect
		// is to call disBattleEnd after 0.75 seconds.
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", UnitySingletonPersistent<UIGame>.Instance.transform.localPosition);
		parms.Delay(0.75f);
		parms.OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(disBattleEnd));
		Holoville.HOTween.HOTween.To(UnitySingletonPersistent<UIGame>.Instance.transform, 0f, parms);
	}

	/// <summary>
	/// If no loot was set, battle loot at the event's difficulty is created; enemies and difficulty
	/// are copied only when the loot is battle loot.
	/// </summary>
	public virtual void disBattleEnd() {
		if (actReward.loot == null) {
			actReward.loot = new EventLootBattle();
			((EventLootBattle)actReward.loot).difficulty = difficulty;
		}
		if (actReward.loot is EventLootBattle) {
			((EventLootBattle)actReward.loot).enemies = bParams.enemyGroup;
			((EventLootBattle)actReward.loot).difficulty = difficulty;
		}
		actReward.loot.init();
		actReward.execute();
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(actReward.loot);
	}
}
