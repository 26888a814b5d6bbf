/*
 * Provides the shared building event, plus the choices offered for an encounter group: bribe,
 * sneak past, feed, fight, leave and flee with a scroll. EventHouse builds its enter, trap and
 * loot actions in the constructor. Subclasses add traps and default loot in init. create rolls
 * difficulty and the trap flag, and dispatch picks the screen to show. A typical path is intro,
 * then disOutside, then either the fight event or the enter action. Paid choices look up the
 * required item id in the bag and consume its quantity. Most NPC choices turn into a free leave
 * choice when the NPC is not on the road. Two small behaviours rotate visible sprites.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;

[System.Serializable]
public class EventActionCorrupt : EventAction
{
	/// <summary>
	/// Set once the bribe path runs, including when it costs nothing.
	/// </summary>
	public bool hasCorrupt = false;
	public int nbGoldCorrupt = 0;

	public EventActionCorrupt(): base()
	{

	}

	/// <summary>
	/// checkItem is cleared before the null check so it holds even with no linked event. Off-road
	/// NPCs get a zero-time leave choice. Every other event gets the bribe choice with one gold as
	/// the required item.
	/// </summary>
	public override void init()
	{
		checkItem = false;
		
		if(evtLinked == null)
		{
			return;
		}
		
		if (evtLinked is EventNPC && !((EventNPC)evtLinked).spawnOnRoad)
		{
			elapseMinutes = 0;
			name = TextManager.GetText("event_choice_leave");
			isGameplay = false;
		}
		else
		{
			name = TextManager.GetText("event_choice_corrupt");
			setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD,1));
			
			isGameplay = true;
		}
	}
	
	/// <summary>
	/// Mirrors init: for an off-road NPC the choice is a leave that cancels the event and charges
	/// nothing.
	/// </summary>
	public override void execute()
	{
		if (evtLinked is EventNPC && !((EventNPC)evtLinked).spawnOnRoad)
		{
			evtLinked.cancel();
			
			return;
		}
		
		hasCorrupt = true;
		
		// Consumes the stack of the required item id from the bag. An EMPTY id skips payment.
		if(itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
		{
			Item item = Bag.GetInventory().get(itemRequired.id);
			
			Bag.GetInventory().consume(item,itemRequired.quantity);
		}
		
		// The cast expects the encounter group to be a UnitGroupHuman; its bribe text feeds the
		// dialog.
		display(((UnitGroupHuman)evtLinked.battleUnitGroup).txtCorrupt());
	}

	/// <summary>
	/// NPC events are moved near the road, and this action becomes a zero-time leave choice with no
	/// required item. Any other event is killed. Either way, a dialog with the text and a cancel
	/// option follows.
	/// </summary>
	public virtual void display(string text)
	{
		if(evtLinked != null && evtLinked is EventNPC)
		{
			EventStore.GetInstance().placeNPCNearRoad((EventNPC)evtLinked);
			
			elapseMinutes = 0;
			name = TextManager.GetText("event_choice_leave");
			isGameplay = false;
			itemRequired = null;
		}
		else
		{
			evtLinked.kill();
		}
		
		UIEventConfig cfg = new UIEventConfig(evtLinked);
		cfg.txtDescription = text;
		cfg.addOptCancelEvt();
		
		// continue UI
		UnitySingletonPersistent<UIGame>.Instance.display(cfg);
	}

	public override int getItemRequiredQt()
	{
		return getCorruptGold();
	}

	/// <summary>
	/// The cost is checked in order: owning the corruption book makes it 1, then no linked event or
	/// EASY difficulty gives 2, and anything else gives 5. For example, a HARD event without the
	/// book costs 5.
	/// </summary>
	public int getCorruptGold()
	{
		Item it = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_BOOKOFCORRUPT);
		
		// A null item and an EMPTY id both count as not owning the book.
		if(it != null && it.id != ItemLibrary.ITEM.EMPTY)
		{
			return 1;
		}
		
		if(evtLinked == null)
		{
			return 2;
		}
		
		if(evtLinked.difficulty == HexaEvent.DIFFICULTY.EASY)
		{
			return 2;
		}
		
		return 5;
	}
}

[System.Serializable]
public class EventActionDiscretly : EventAction
{
	public bool hasDiscretly = false;
	
	public EventActionDiscretly(): base()
	{
		
	}
	
	/// <summary>
	/// Same split as the bribe choice: off-road NPCs see a free leave, and everything else sees the
	/// sneak choice with one gold required.
	/// </summary>
	public override void init()
	{
		checkItem = false;
		
		if(evtLinked == null)
		{
			return;
		}

		if (evtLinked is EventNPC && !((EventNPC)evtLinked).spawnOnRoad)
		{
			elapseMinutes = 0;
			name = TextManager.GetText("event_choice_leave");
			isGameplay = false;
		}
		else
		{
			name = TextManager.GetText("event_choice_diversion");
			
			setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD,1));
			
			isGameplay = true;
		}
	}
	
	public override void execute()
	{
		if (evtLinked is EventNPC && !((EventNPC)evtLinked).spawnOnRoad)
		{
			evtLinked.cancel();
			
			return;
		}
		
		hasDiscretly = true;
		
		if(itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
		{
			Item item = Bag.GetInventory().get(itemRequired.id);
			
			Bag.GetInventory().consume(item,itemRequired.quantity);
		}
		
		show();
	}
	
	/// <summary>
	/// Same road-or-kill handling as the bribe display, but the text is the group's sneak text,
	/// read through a UnitGroupAnimal cast.
	/// </summary>
	public void show()
	{
		if(evtLinked != null && evtLinked is EventNPC)
		{
			EventStore.GetInstance().placeNPCNearRoad((EventNPC)evtLinked);
			
			elapseMinutes = 0;
			name = TextManager.GetText("event_choice_leave");
			isGameplay = false;
			itemRequired = null;
		}
		else
		{
			evtLinked.kill();
		}

		UIEventConfig cfg = new UIEventConfig(evtLinked);
		cfg.addOptCancelEvt();

		cfg.txtDescription = ((UnitGroupAnimal)evtLinked.battleUnitGroup).txtDiscretly();
		
		// continue UI
		UnitySingletonPersistent<UIGame>.Instance.display(cfg);
	}
	
	public override int getItemRequiredQt()
	{
		return getCorruptGold();
	}
	
	/// <summary>
	/// Same 1, 2 or 5 cost rule as EventActionCorrupt.
	/// </summary>
	public int getCorruptGold()
	{
		Item it = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_BOOKOFCORRUPT);
		
		if(it != null && it.id != ItemLibrary.ITEM.EMPTY)
		{
			return 1;
		}
		
		if(evtLinked == null)
		{
			return 2;
		}
		
		if(evtLinked.difficulty == HexaEvent.DIFFICULTY.EASY)
		{
			return 2;
		}
		
		return 5;
	}
}

[System.Serializable]
public class EventActionFeed : EventAction
{
	public bool hasFeed = false;
	
	public EventActionFeed(): base()
	{
		
	}
	
	/// <summary>
	/// evtLinked is cast to EventNPC with no type check, so this choice expects an NPC event.
	/// On-road NPCs get a free feed choice needing one meat, and others get a leave.
	/// </summary>
	public override void init()
	{
		if(evtLinked == null)
		{
			return;
		}
		
		if(((EventNPC)evtLinked).spawnOnRoad)
		{
			elapseMinutes = 0;
			name = TextManager.GetText("event_choice_feed");
			setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_MEAT,1));
			isGameplay = true;
		}
		else
		{
			elapseMinutes = 0;
			name = TextManager.GetText("event_choice_leave");
			isGameplay = false;
		}
	}
	
	public override void execute()
	{
		if(!((EventNPC)evtLinked).spawnOnRoad)
		{
			evtLinked.cancel();
			
			return;
		}
		
		hasFeed = true;
		
		if(itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
		{
			Item item = Bag.GetInventory().get(itemRequired.id);
			
			Bag.GetInventory().consume(item,itemRequired.quantity);
		}
		
		show();
	}
	
	/// <summary>
	/// Always moves the NPC near the road and never kills it. It becomes a leave choice only after
	/// the dialog has been displayed.
	/// </summary>
	public void show()
	{
		EventStore.GetInstance().placeNPCNearRoad((EventNPC)evtLinked);
		
		UIEventConfig cfg = new UIEventConfig(evtLinked);
		cfg.addOptCancelEvt();

		cfg.txtDescription = ((UnitGroupAnimal)evtLinked.battleUnitGroup).txtFeed();
		// continue UI
		UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		
		elapseMinutes = 0;
		name = TextManager.GetText("event_choice_leave");
		isGameplay = false;
	}
}

[System.Serializable]
public class EventActionFeedBread : EventAction
{
	public bool hasFeed = false;
	
	public EventActionFeedBread(): base()
	{
		
	}
	
	/// <summary>
	/// No NPC or road checks here: the feed choice always asks for one bread.
	/// </summary>
	public override void init()
	{
		name = TextManager.GetText("event_choice_feed");
		setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_BREAD,1));
		isGameplay = true;
	}
	
	public override void execute()
	{
		hasFeed = true;
		
		if(itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
		{
			Item item = Bag.GetInventory().get(itemRequired.id);
			
			Bag.GetInventory().consume(item,itemRequired.quantity);
		}
		
		show();
	}
	
	/// <summary>
	/// kill runs before the dialog is built, so the event is already marked visited and its options
	/// are cleared by the time the feed text appears.
	/// </summary>
	public void show()
	{
		evtLinked.kill();
		
		UIEventConfig cfg = new UIEventConfig(evtLinked);
		cfg.addOptCancelEvt();

		cfg.txtDescription = ((UnitGroupAnimal)evtLinked.battleUnitGroup).txtFeed();
		
		// continue UI
		UnitySingletonPersistent<UIGame>.Instance.display(cfg);
	}
}

[System.Serializable]
public class EventActionFight : EventAction
{
	public bool hasRush = false;
	public bool hasRunAway = false;
	/// <summary>
	/// Not serialized, so after a load it is null and a win falls back to the event's own
	/// endFightWin.
	/// </summary>
	[NonSerialized]
	[DoNotSerializeAttribute]
	public EventAction callbackAction = null;
	public bool canRunAway = true;
	
	public EventActionFight(): base()
	{

	}

	public override void init()
	{
		name = TextManager.GetText("event_choice_fight");
		isBattle = true;
	}

	public void addDifficulty()
	{

	}

	public EventActionFight setCallbackAction(EventAction value)
	{
		callbackAction = value;
		
		return this;
	}
	
	/// <summary>
	/// A rush turns the battle into an ambush. Battle parameters are built once per event and
	/// reused on later calls before the world map switches to battle.
	/// </summary>
	public override void execute()
	{
		if(hasRush)
		{
			getEvent().battleAmbush = true;
		}

		if(getEvent().bParams == null)
		{
			getEvent().bParams = Singleton<BattleConfig>.Instance.initBattle(getEvent());
		}
		
		WorldMapState.GetInstance().goBattle(getEvent().bParams);
	}
	
	/// <summary>
	/// A callback set through addUnitGroup takes the win instead of the event.
	/// </summary>
	public virtual void endFightWin()
	{
		if(callbackAction != null)
		{
			callbackAction.win();
		}
		else
		{
			getEvent().endFightWin();
		}
	}
}

[System.Serializable]
public class EventActionLeave : EventAction
{
	public EventActionLeave(): base()
	{
		
	}

	/// <summary>
	/// Houses and on-road NPCs get a zero-time leave. For anything else the action removes itself
	/// from the event's options.
	/// </summary>
	public override void init()
	{
		if(evtLinked == null)
		{
			return;
		}

		if(evtLinked is EventHouse)
		{
			elapseMinutes = 0;
			name = TextManager.GetText("event_choice_leave");
		}
		else if (evtLinked is EventNPC && ((EventNPC)evtLinked).spawnOnRoad)
		{
			elapseMinutes = 0;
			name = TextManager.GetText("event_choice_leave");
		}
		else
		{
			evtLinked.options.Remove(this);
		}
	}
	
	/// <summary>
	/// Houses always show the choice and off-road NPCs never do; all other cases defer to the base
	/// rule.
	/// </summary>
	public override bool canShowChoice()
	{
		if(evtLinked == null)
		{
			return base.canShowChoice();
		}

		if(evtLinked is EventHouse)
		{
			return true;
		}
		else if (evtLinked is EventNPC && !((EventNPC)evtLinked).spawnOnRoad)
		{
			return false;
		}
		
		return base.canShowChoice();
	}

	public override void execute()
	{
		evtLinked.cancel();
	}
}

[System.Serializable]
public class EventActionScrollRunAway : EventAction
{
	public bool hasRunaway = false;
	
	public EventActionScrollRunAway(): base()
	{
		
	}
	
	/// <summary>
	/// Uses the same split as the leave choice, but requires one run-away scroll; unsupported
	/// events drop the option.
	/// </summary>
	public override void init()
	{
		if(evtLinked == null)
		{
			return;
		}
		
		if(evtLinked is EventHouse)
		{
			elapseMinutes = 0;
			name = TextManager.GetText("event_choice_runaway");
			setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.SCROLL_RUNAWAY,1));
			isGameplay = true;
		}
		else if (evtLinked is EventNPC && ((EventNPC)evtLinked).spawnOnRoad)
		{
			elapseMinutes = 0;
			name = TextManager.GetText("event_choice_runaway");
			setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.SCROLL_RUNAWAY,1));
			isGameplay = true;
		}
		else
		{
			evtLinked.options.Remove(this);
		}
	}
	
	public override bool canShowChoice()
	{
		if(evtLinked == null)
		{
			return base.canShowChoice();
		}
		
		if(evtLinked is EventHouse)
		{
			return true;
		}
		else if (evtLinked is EventNPC && !((EventNPC)evtLinked).spawnOnRoad)
		{
			return false;
		}
		
		return base.canShowChoice();
	}

	public override void execute()
	{
		hasRunaway = true;

		if(itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
		{
			Item item = Bag.GetInventory().get(itemRequired.id);
			
			Bag.GetInventory().consume(item,itemRequired.quantity);
		}

		show();
	}

	/// <summary>
	/// Only on-road NPCs are moved. After showing the group's run-away text, the action removes
	/// itself, so it cannot be picked twice.
	/// </summary>
	public void show()
	{
		if (evtLinked is EventNPC && ((EventNPC)evtLinked).spawnOnRoad)
		{
			EventStore.GetInstance().placeNPCNearRoad((EventNPC)evtLinked);
		}

		UIEventConfig cfg = new UIEventConfig(evtLinked);
		cfg.addOptCancelEvt();

		cfg.txtDescription = evtLinked.battleUnitGroup.txtRunaway();
		
		// continue UI
		UnitySingletonPersistent<UIGame>.Instance.display(cfg);

		evtLinked.options.Remove(this);
	}
}

[System.Serializable]
public class AniVortex : MonoBehaviour
{
	/// <summary>
	/// Spins about Z at 115 degrees per second, skipping the work while the object is inactive or
	/// off screen.
	/// </summary>
	void Update()
	{
		if(!this.gameObject.activeSelf)
		{
			return;
		}
		
		if(!renderer.isVisible)
		{
			return;
		}
		
		transform.Rotate(new Vector3(0, 0, Time.deltaTime) * 115);
	}
}

[System.Serializable]
public class AniWindmill : MonoBehaviour
{
	/// <summary>
	/// Turns about Z at 18 degrees per second in the opposite direction to the vortex, and only
	/// while active and visible.
	/// </summary>
	void Update()
	{
		if(!this.gameObject.activeSelf)
		{
			return;
		}
		
		if(!renderer.isVisible)
		{
			return;
		}
		
		transform.Rotate(new Vector3(0, 0, Time.deltaTime) * -18);
	}
}

public class EventHouse: EventBuilding
{
	public List<EventHouse> eventsInside = new List<EventHouse>();

	public EventLibrary.EVT_ID eventID;

	public EventActionEnter actEnter;
	public EventActionTrap actTrap;
	public EventActionLoot actLoot;

	/// <summary>
	/// create sets hasTrap when getPercent() returns less than this value; with 30, a roll of 12
	/// sets it and 45 does not.
	/// </summary>
	public int percentTrap = 0;
	public bool hasTrap = false;
	public EventLoot lootDefault = null;

	/// <summary>
	/// Filled by subclass init methods through addStep.
	/// </summary>
	public PercentChooseEventTrap traps = new PercentChooseEventTrap();

	public bool canHaveFight = false;
	/// <summary>
	/// OptionalField lets serialized data that lacks this field still load.
	/// </summary>
	[OptionalField]
	public bool canHaveQuest = true;
	public bool hasFight = false;
	public bool isGameplayInside = false;

	/// <summary>
	/// Fight event dispatched in place of entry when hasFight is set; create, load and position are
	/// forwarded to it.
	/// </summary>
	public EventNPC evtFight = null;
	[OptionalField]
	public bool skipIntro = false;

	public int indexDebug = -1;

	/// <summary>
	/// Each built-in action is created and initialised here, so subclass constructors, init and
	/// create can adjust their flags afterwards.
	/// </summary>
	public EventHouse() : base()
	{
		actEnter = new EventActionEnter();
		actEnter.init();
		
		actTrap = new EventActionTrap();
		actTrap.init();
		
		actLoot = new EventActionLoot();
		actLoot.init();

		offsetYLabel = 4.5f;
	}

	public override void load()
	{
		base.load();
		
		if(evtFight!=null)
		{
			evtFight.load();
		}
	}

	/// <summary>
	/// The shorter overloads default otherAction to true, so the group's own actions are offered
	/// too.
	/// </summary>
	public void addUnitGroup(UnitGroup group)
	{
		addUnitGroup(group,null,true);
	}
	
	public void addUnitGroup(UnitGroup group, EventAction callback)
	{
		addUnitGroup(group,callback,true);
	}
	
	/// <summary>
	/// Stores the encounter group, adds the inherited fight option and attaches an optional win
	/// callback. When otherAction is true it also binds each action the group offers to this event
	/// and adds it.
	/// </summary>
	public void addUnitGroup(UnitGroup group, EventAction callback, bool otherAction)
	{
		battleUnitGroup = group;
		
		addOption(actFight);
		
		if (callback != null)
		{
			actFight.setCallbackAction(callback);
		}
		
		// init fight group
		if (otherAction)
		{
			foreach (EventAction opt in battleUnitGroup.getActions ())
			{
				opt.setEvent(this);
			
				addOption(opt);
			}
		}
	}
	
	public EventHouse setIndexDebug(int value)
	{
		indexDebug = value;

		return this;
	}

	/// <summary>
	/// Returns this so construction can be chained; subclasses register traps and default loot
	/// before calling it.
	/// </summary>
	public virtual EventHouse init()
	{
		return this;
	}

	/// <summary>
	/// Returns the same instance; subclasses may return a different event to use in its place.
	/// </summary>
	public virtual EventHouse choose()
	{
		return this;
	}

	public virtual bool canShowChoice()
	{
		return true;
	}

	/// <summary>
	/// The intro variants default to empty; disIntro picks between night, rain and plain.
	/// </summary>
	public virtual string txtIntro()
	{
		return string.Empty;
	}
	public virtual string txtIntroRain()
	{
		return string.Empty;
	}
	public virtual string txtIntroNight()
	{
		return string.Empty;
	}

	public virtual string txtEnter()
	{
		return string.Empty;
	}

	public virtual string txtConclusion()
	{
		return TextManager.GetText ("event_all_conclusion");
	}

	public virtual string txtOpened()
	{
		return string.Empty;
	}

	public virtual string txtUnlock()
	{
		return TextManager.GetText ("event_lockpicksuccess");
	}

	public virtual string txtLoot()
	{
		return string.Empty;
	}

	public virtual string txtLootChest()
	{
		return string.Empty;
	}

	public virtual string txtLootLockpickSuccess()
	{
		return TextManager.GetText ("event_all_ls_chestloots");
	}

	public virtual string txtLootNothing()
	{
		return TextManager.GetText ("event_all_noloots");
	}
	
	/// <summary>
	/// Rolls a random difficulty, runs the base creation, then creates any fight event and rolls
	/// the trap.
	/// </summary>
	public override void create()
	{		
		difficulty = EnumUtils.random<HexaEvent.DIFFICULTY>();
		
		base.create();
		
		if(evtFight != null)
		{
			evtFight.create();
		}
		
		hasTrap = getPercent() < percentTrap ? true : false;
		// The fight's position is copied only when hasFight is set, while evtFight.create above
		// runs whenever a fight event exists.
		if(hasFight)
		{
			evtFight.position = position;
		}
	}
	
	public virtual void beforeEnter()
	{
		
	}

	/// <summary>
	/// Order matters: loot found but not taken wins, then a visited house shows its conclusion, and
	/// only then do entry and intro run.
	/// </summary>
	public override void dispatch()
	{
		base.dispatch();

		// Reopening a house with discovered, non-empty loot shows that loot again instead of
		// re-entering.
		if(actLoot.isDiscovered && actLoot.loot!=null && !actLoot.loot.isEmpty())
		{
			// show end screen
			actLoot.execute();
			
			return;
		}

		if(visited)
		{
			// show end screen
			disLeave(txtConclusion());
			
			return;
		}

		// The default loot is set on each dispatch that reaches this point.
		actLoot.setLoot(lootDefault);
		
		if(actEnter.hasEntered)
		{
			actEnter.execute();
		}
		else if(!skipIntro)
		{
			disIntro();
		}
		else
		{
			disOutside();
		}
	}

	/// <summary>
	/// Evening or night takes priority over rain, so rain at night shows the night text; Continue
	/// leads to disOutside.
	/// </summary>
	public virtual void disIntro()
	{
		UIEventConfig cfg = new UIEventConfig(this);
		
		if(WorldTime.GetInstance().currentDayState == WorldTime.DayState.EVENING || 
		   WorldTime.GetInstance().currentDayState == WorldTime.DayState.NIGHT)
		{
			cfg.txtDescription = txtIntroNight();
		}
		else if(WorldTime.GetInstance().currentWeather == WorldTime.WeatherState.Rain)
		{
			cfg.txtDescription = txtIntroRain();
		}
		else
		{
			cfg.txtDescription = txtIntro();
		}
		
		cfg.addChoice(
			TextManager.GetText("event_choice_continue"),
			new System.Action(disOutside));
		
		// continue UI
		UnitySingletonPersistent<UIGame>.Instance.display(cfg);
	}
	
	public virtual void disOutside()
	{
		disOutside(txtOpened());
	}
	
	/// <summary>
	/// A set fight takes over; every other case runs the enter action.
	/// </summary>
	public virtual void disOutside(string text)
	{
		if(hasFight)
		{
			evtFight.dispatch();
		}
		else if(actEnter.skip)
		{
			actEnter.execute();
		}
		else if(eventsInside.Count>0)
		{
			actEnter.execute();
		}
		else
		{
			actEnter.execute();
		}
	}

	public virtual void disLeave(string text)
	{
		UIEventConfig cfg = new UIEventConfig(this);
		cfg.addOptCancelEvt();
		
		cfg.txtDescription = text;
		
		// continue UI
		UnitySingletonPersistent<UIGame>.Instance.display(cfg);
	}
	
	/// <summary>
	/// After the base win handling, shows the conclusion text with a cancel option.
	/// </summary>
	public override void endFightWin()
	{
		base.endFightWin();
		
		UIEventConfig cfg = new UIEventConfig(this);
		cfg.addOptCancelEvt();

		cfg.txtDescription = txtConclusion();
		
		// continue UI
		UnitySingletonPersistent<UIGame>.Instance.display(cfg);
	}

	/// <summary>
	/// Marking the house visited and stopping auto dispatch makes any later dispatch show only the
	/// conclusion; all options are cleared.
	/// </summary>
	public override void kill()
	{
		base.kill();

		visited = true;
		autoDispatch = false;
		
		options.Clear();
	}
}
