/*
 * Quest event with three states read by dispatch: before acceptance it shows the intro with accept
 * and decline choices, once accepted it shows the accept text with cancel, and isResult hands off
 * to dispatchResult, which subclasses fill. Accepting registers the quest in WorldFloorStore and
 * hides its indicator; chooseReward offers object, XP or gold rewards and then finishes the quest.
 * Indicators and item rewards go through the building when the quest sits in one.
 */
using System;

public class EventQuest : EventNPC
{
	/// <summary>
	/// Set by acceptQuest; once it is true, dispatch shows only the accept text and cancel.
	/// </summary>
	public bool isAccepted;
	/// <summary>
	/// Checked before isAccepted, so a result quest always goes to dispatchResult.
	/// </summary>
	public bool isResult;
	/// <summary>
	/// OptionalField lets serialized data that lacks this field still deserialize.
	/// </summary>
	[System.Runtime.Serialization.OptionalField]
	public string iconIndicator;

	public EventQuest () : base()
	{
		offsetYLabel = 4f;
		spawnOnRoad = false;
		iconIndicator = "indicateurQuest";
	}
	
	public virtual string txtIntro() { return string.Empty;}
	
	public virtual string txtAccept() { return string.Empty;}
	
	public virtual string txtDecline() { return string.Empty;}
	
	public virtual string txtRes1() { return string.Empty;}
	
	public virtual string txtRes2() { return string.Empty;}

	public virtual string txtQuestAccept() { return TextManager.GetText("event_choice_accept");}
	
	public virtual string txtQuestDecline() { return TextManager.GetText("event_choice_decline");}

	public virtual string txtQuestAccomplish() { return TextManager.GetText("event_quest_success");}

	public virtual string txtQuestReward() { return TextManager.GetText("event_quest_accomplished");}
	
	public override void create ()
	{
		base.create ();
		if (isInBuilding) {
			title = building.getTitle();
		}
		addOption(new EventActionAcceptQuest());
		addOption(new EventActionDeclineQuest());
		if (!isInBuilding) {
			// Outside buildings the dispatch tiles are replaced by one tile, the start position of
			// the hexa tileset at position.
			dispatchTiles.Clear ();
			dispatchTiles.Add (TilesetStore.GetInstance().getHexaTileset (position, true).startPos);
		}
	}
	
	public override void load() {
		base.load ();
		// A quest in a building whose result is pending makes the building skip its intro.
		if (isInBuilding && isResult) {
			building.skipIntro = true;
		}
		// The indicator shows when the event is active or is already stored as a quest.
		if (active || WorldFloorStore.GetInstance().hasQuest(this)) {
			getInfo().showQuest ();
		}
	}
	
	public override EventAction addOption (EventAction action)
	{
		// Actions such as Accept and Decline read getEvent() in init, so the link is set before
		// the base addOption runs.
		action.evtLinked = this;
		action = base.addOption (action);
		return action;
	}

	public override void dispatch ()
	{
		base.dispatch ();
		UIEventConfig config = new UIEventConfig (this);
		if (isResult) {
			// Returns early, so the config built above is never displayed.
			dispatchResult();
			return;
		} else if (isAccepted) {
			config.addOptCancelEvt();
			config.txtDescription = this.txtAccept();
		} else {
			config.addChoices(false);
			config.txtDescription = this.txtIntro();
		}
		UnitySingletonPersistent<UIGame>.Instance.display (config);
	}
	
	public virtual void acceptQuest() {
		if (isInBuilding) {
			building.skipIntro = true;
		}
		getInfo().hideQuest();
		isAccepted = true;
		WorldFloorStore.GetInstance().addQuest(this);
	}
	
	public virtual void dispatchResult() {
	}
	
	public virtual void questFinish() {
		// Records completion in the profile under the runtime type's full name, so each quest
		// subclass is counted separately.
		ProfileSettings.GetInstance ().addQuestCommon (this.GetType ().ToString());
		getInfo().hideQuest();
		WorldFloorStore.GetInstance().deleteQuest(this);
		active = false;
		kill();
	}
	
	public HexaInformation getInfo() {
		// Inside a building the indicator belongs to the building's hexa, not to the event's own.
		if (isInBuilding) {				
			return WorldMapUI.GetInstance().getInformationByEvent(building);
		}
		return WorldMapUI.GetInstance().getInformationByEvent(this);
	}
	
	public void chooseReward() {
		UIEventConfig config = new UIEventConfig (this);
		// The quest's accept and decline options are replaced by the three reward choices.
		options.Clear();
		addOption(new EventActionRewardObject());
		addOption(new EventActionRewardXP());
		addOption(new EventActionRewardGold());
		config.addChoices(false);
		config.txtDescription = txtQuestAccomplish();
		UnitySingletonPersistent<UIGame>.Instance.display (config);
		// Runs right after the window is shown, before a reward is picked; the reward actions keep
		// their evtLinked reference to the finished event.
		questFinish();
	}
}

[Serializable]
public class EventActionRewardObject : EventAction {
	public EventActionRewardObject () :base()
	{

	}
	
	public override void init ()
	{
		base.init ();
		name = TextManager.GetText("event_choose_items");
	}
	
	public override void execute ()
	{
		// Object and gold rewards go through getEvent().building.actLoot, so they need a quest
		// attached to a building.
		getEvent().building.actLoot.setLoot(new EventLootQuest());
		getEvent().building.actLoot.txtLootCustom = getEvent().txtQuestReward();
		getEvent().building.actLoot.execute ();
	}
	
	public EventQuest getEvent() {
		return (EventQuest)evtLinked;
	}
}

[Serializable]
public class EventActionRewardXP : EventAction {
	public EventActionRewardXP () :base()
	{

	}
	
	public override void init ()
	{
		base.init ();
		name =  TextManager.GetText("event_choose_xp");
	}
	
	public override void execute ()
	{
		// The XP is granted at once, then the window is shown again with the reward text; options
		// were cleared first, so addChoices has no quest options left to add.
		Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
		UIEventConfig config = new UIEventConfig (getEvent());
		getEvent().options.Clear();
		config.addChoices();
		config.txtDescription = getEvent().txtQuestReward();
		UnitySingletonPersistent<UIGame>.Instance.display (config);
	}
	
	public EventQuest getEvent() {
		return (EventQuest)evtLinked;
	}
}

[Serializable]
public class EventActionRewardGold : EventAction {
	public EventActionRewardGold () :base()
	{

	}
	
	public override void init ()
	{
		base.init ();
		name =  TextManager.GetText("event_choose_gold");
	}
	
	public override void execute ()
	{
		// Gold loot made with setNbItems(2) and shown with the quest reward text.
		getEvent().building.actLoot.setLoot(new EventLootGold().setNbItems(2));
		getEvent().building.actLoot.txtLootCustom = getEvent().txtQuestReward();
		getEvent().building.actLoot.execute ();
	}
	
	public EventQuest getEvent() {
		return (EventQuest)evtLinked;
	}
}

[Serializable]
public class EventActionAcceptQuest : EventAction {
	public EventActionAcceptQuest () :base()
	{

	}
	
	public override void init ()
	{
		base.init ();
		// The label comes from the linked quest, so evtLinked must be set before init runs.
		name = getEvent().txtQuestAccept();
	}
	
	public override void execute ()
	{
		UIEventConfig config = new UIEventConfig(getEvent ());
		config.addOptCancelEvt();
		config.txtDescription = getEvent().txtAccept();
		UnitySingletonPersistent<UIGame>.Instance.display(config);
		// The accept window is displayed first, then acceptQuest marks the quest accepted and
		// stores it.
		getEvent().acceptQuest();
	}
	
	public EventQuest getEvent() {
		return (EventQuest)evtLinked;
	}
}

[Serializable]
public class EventActionDeclineQuest : EventAction {
	public EventActionDeclineQuest () :base()
	{

	}
	
	public override void init ()
	{
		base.init ();
		name = getEvent().txtQuestDecline();
	}
	
	public override void execute ()
	{
		// Declining changes no quest state; it only shows the decline text with a cancel choice.
		UIEventConfig config = new UIEventConfig(getEvent ());
		config.addOptCancelEvt();
		config.txtDescription = getEvent().txtDecline();
		UnitySingletonPersistent<UIGame>.Instance.display(config);
	}
	
	public EventQuest getEvent() {
		return (EventQuest)evtLinked;
	}
}
