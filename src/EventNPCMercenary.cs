/*
 * Hire offer. dispatch rerolls the unit type if the army already has it, shows the unit in the
 * loot panel and offers hiring for cost gold or cancelling. Hiring adds the unit and marks the
 * event visited, and cancel clears the loot panel.
 */
using System;

public class EventNPCMercenary : EventNPCHuman
{
	public int cost;
	public BattleConfig.UnitType unitType;

	public EventNPCMercenary () :base()
	{
		name = "Mercenary";
		// Drawn once per instance by RandomConfig.Range(5, 10) and shown in the hire label; a cost
		// of 7 reads as "Hire for 7 gold".
		cost = RandomConfig.Range (5, 10);
	}

	public override void create ()
	{
		base.create ();
		refreshMercenary ();
	}
	
	private void refreshMercenary() {
		this.unitType = Army.GetInstance ().getAvailableUnitType ();
	}
	
	public virtual string txtHired () { return string.Empty;}

	public virtual string txtHiredNot () { return string.Empty;}

	public override void dispatch ()
	{
		base.dispatch ();
		if (Army.GetInstance().has(unitType)) {
			// Only rerolls when the army already has the type; the new draw is not checked again.
			refreshMercenary();
		}
		optHire ();
	}

	public virtual void optHire() {
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(unitType);
		disHire();
	}

	public virtual void disHire() {
		UIEventConfig config = new UIEventConfig (this);
		UIEventConfigChoice optHire = config.addChoice (StringUtils.Format("Hire for {0} gold", cost), actHire);
		optHire.itemRequired = ItemLibrary.get (ItemLibrary.ITEM.GOLD, cost);
		config.addOptCancelEvt ();
		// txtIntro is used as a format string, with the unit name filling {0}.
		config.txtDescription = StringUtils.Format (txtIntro(), UnitUtils.getUnitName(unitType));
		UnitySingletonPersistent<UIGame>.Instance.display (config);
	}

	public virtual void actHire() {
		Army.GetInstance ().hireMetaGame (unitType, 0);
		UIEventConfig config = new UIEventConfig (this);
		config.txtDescription = txtHired ();
		config.addOptCancelEvt ();
		UnitySingletonPersistent<UIGame>.Instance.display (config);
		visited = true;
	}

	public override void cancel (System.Action callback)
	{
		base.cancel (callback);
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.clean ();
	}
}
