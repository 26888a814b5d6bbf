/*
 * Picks and builds the ordinary events inside civilian houses. The EventCivilianGeneric
 * constructor fills two static type lists. choose() creates one event type from the first list by
 * reflection, and may attach a quest from the second list as that event's fight. The building kind
 * and title follow the current floor type. Each numbered subclass registers its options in
 * create(), often as an EventActionMultiChoice between two variants, before calling base.create().
 * The nested actions mark the event visited, apply XP, damage or item costs through Army and Bag,
 * then either run the house's actLoot or redisplay the event window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static EventLibrary;

[System.Serializable]
public class EventCivilianGeneric : EventCivilian
{
	// Events. On peut choisir aléatoirement entre plusieurs évènements. 
	[NonSerialized, DoNotSerialize]public static List<Type> events;
	/// <summary>
	/// Both lists are static, shared by every instance and kept out of serialization. The
	/// constructor reassigns them each time it runs, including whenever a numbered subclass chains
	/// to base(). So they are filled once any instance has been built.
	/// </summary>
	[NonSerialized, DoNotSerialize]public static List<Type> quests;

	public EventCivilianGeneric() : base()
	{
		// Ajout d'évènements
		List<Type> list = new List<Type>();
		// Order matters for indexDebug: index 0 yields EventCivilianGeneric5, and index 4 yields
		// EventCivilianGeneric10, since 9 is not listed.
		list.Add(typeof(EventCivilianGeneric5));
		list.Add(typeof(EventCivilianGeneric6));
		list.Add(typeof(EventCivilianGeneric7));
		list.Add(typeof(EventCivilianGeneric8));
		list.Add(typeof(EventCivilianGeneric10));
		list.Add(typeof(EventCivilianGeneric11));
		list.Add(typeof(EventCivilianGeneric12));
		list.Add(typeof(EventCivilianGeneric13));
		list.Add(typeof(EventCivilianGeneric14));
		list.Add(typeof(EventCivilianGeneric15));
		list.Add(typeof(EventCivilianGeneric16));
		list.Add(typeof(EventCivilianGeneric17));
		list.Add(typeof(EventCivilianGeneric18));
		events = list;

		// Ajout de quêtes
		list = new List<Type>();
		// When choose() decides the event carries a quest, one of these two quest types is drawn
		// with RandomConfig.Range over the list size.
		list.Add(typeof(EventCivilianGenericQuest1));
		list.Add(typeof(EventCivilianGenericQuest2));
		quests = list;

		// The building is not fixed here as it is for the castle; getBuilding() derives it from
		// the floor type each time it is asked.
		eventID = EventLibrary.EVT_ID.CIVILIAN_GENERIC;
		battleTileset = TilesetLibrary.TILESET.INTERIOR;
		canHaveFight = true;
	}

	public override EventHouse choose()
	{
		// An indexDebug of 0 or more forces that list entry; otherwise a random index over
		// events.Count is used. An indexDebug of 13 or more would index past the 13 listed types.
		int choice = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);

		// The parameterless constructor runs through reflection and chains to this class's
		// constructor, so the static lists are rebuilt again here.
		EventHouse intern = Activator.CreateInstance(events[choice]) as EventHouse;
		
		// A-t-on une quête ?
		if (WorldFloorStore.GetInstance().canBeQuest( this )) {
			// With a quest the event is forced to have a fight. The quest object becomes that
			// fight, and it is told it sits in a building and which event owns it.
			intern.hasFight = true;
			
			EventQuest quest = Activator.CreateInstance(quests[RandomConfig.Range(0, quests.Count)]) as EventQuest;
			quest.isInBuilding = true;
			quest.building = intern;
			
			intern.evtFight = quest;
		}

		return intern;
	}

	public override EventLibrary.BUILDING getBuilding()
	{	
		// Only these three floor types change building; any other floor type keeps whatever value
		// building already held before base.getBuilding() returns.
		switch(WorldFloorStore.GetInstance().getFloorCurrentType()) {
		case GameConfig.FloorType.Campaign:
			building = BUILDING.HOUSE_PEASANT; break;
		case GameConfig.FloorType.Town:
			building = BUILDING.HOUSE_CITY; break;
		case GameConfig.FloorType.Mountain:
			building = BUILDING.HOUSE_MOUNTAIN; break;
		}

		return base.getBuilding();
	}

	public override TilesetLibrary.TILESET getTileset()
	{
		// Calling getBuilding() refreshes building from the floor type before the base tileset is
		// returned.
		switch(getBuilding()) {
		case BUILDING.HOUSE_PEASANT:
			break;
		case BUILDING.HOUSE_CITY:
			break;
		case BUILDING.HOUSE_MOUNTAIN:
			break;
		}
		
		return base.getTileset();
	}

	public override string getTitle()
	{
		// getBuilding() runs first, so the title matches the current floor type; any other
		// building value keeps the previous title.
		switch(getBuilding()) {
		case BUILDING.HOUSE_PEASANT:
			title = TextManager.GetText("event_title_housepeasant");
			break;
		case BUILDING.HOUSE_CITY:
			title = TextManager.GetText("event_title_housecity");
			break;
		case BUILDING.HOUSE_MOUNTAIN:
			title = TextManager.GetText("event_title_housemountain");
			break;
		}

		return base.getTitle();
	}

	public override string txtIntro ()
	{
		// The normal, rain and night intros each use their own text key, unlike the castle, which
		// reuses one text.
		return TextManager.GetText("event_genciv_intro");
	}
	
	public override string txtIntroRain ()
	{
		return TextManager.GetText("event_genciv_introrain");
	}
	
	public override string txtIntroNight ()
	{
		return TextManager.GetText("event_genciv_intronight");
	}
}

#region Evenements
[System.Serializable]
public class EventCivilianGeneric1 : EventCivilianSearch
{
	public EventCivilianGeneric1() : base()
	{
		
	}
	
	public override void create ()
	{
		// Four fixed options: fast search, slow search, a search for building item loot gated on
		// one UNIQUE_LANTERN, and rest. Generic2 to 4 repeat this exact set and differ only in
		// their entry text.
		addOption(new EventActionSearchFast());
		addOption(new EventActionSearchSlow());
		addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN, 1)));
		addOption(new EventActionRest());
 
		base.create();
	}
	

	public override string txtEnter ()
	{
		return TextManager.GetText("event_genciv_opt1");
	}
}

[System.Serializable]
public class EventCivilianGeneric2 : EventCivilianSearch
{
	public EventCivilianGeneric2() : base()
	{
		
	}
	
	public override void create ()
	{
		addOption(new EventActionSearchFast());
		addOption(new EventActionSearchSlow());
		addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN, 1)));
		addOption(new EventActionRest());
 
		base.create();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText("event_genciv_opt2");
	}
}

[System.Serializable]
public class EventCivilianGeneric3 : EventCivilianSearch
{
	public EventCivilianGeneric3() : base()
	{
		
	}
	
	public override void create ()
	{
		addOption(new EventActionSearchFast());
		addOption(new EventActionSearchSlow());
		addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN, 1)));
		addOption(new EventActionRest());
 
		base.create();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText("event_genciv_opt3");
	}
}

[System.Serializable]
public class EventCivilianGeneric4 : EventCivilianSearch
{
	public EventCivilianGeneric4() : base()
	{
		
	}
	
	public override void create ()
	{
		addOption(new EventActionSearchFast());
		addOption(new EventActionSearchSlow());
		addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN, 1)));
		addOption(new EventActionRest());
 
		base.create();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText("event_genciv_opt4");
	}
}

[System.Serializable]
public class EventCivilianGeneric5 : EventCivilianGeneric
{
	public EventCivilianGeneric5() : base()
	{
		
	}
	
	public override void create ()
	{
		// Multichoix (2 actions.. random)
		// Dead body
		addOption(new EventActionMultiChoice().setChoice(new EventActionInspectDeadBody()).setChoice(new EventActionInspectDeadBody2()).choose());

		// A second inspect option, gated on one POTION_PA and built with setCheckItem(false). Its
		// execute() consumes that potion before showing the silk.
		addOption(new EventActionInspectDeadBody().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_PA, 1)));

		addOption(new EventActionSearchLittle()); //Dégout
 
		base.create();
	}

	public override string txtEnter ()
	{
		return TextManager.GetText("event_genciv_opt5");
	}

	/// <summary>
	/// Loot outcome of the body: an optional item cost, then silk shown through the house's shared
	/// actLoot.
	/// </summary>
	[System.Serializable]
	public class EventActionInspectDeadBody : EventAction
	{
		public EventActionInspectDeadBody() : base() {}
		
		public override void init() {
			base.init();
			name = TextManager.GetText("event_choice_inspect_dead_body");
			// Searching the body advances the clock by WorldConfig.timeSearch, as most search-like
			// actions here do.
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();
			
			// Consomme un item
			if(itemRequired != null && itemRequired.id != 0) {
				// Reached only when a required item with a non-zero id is set. The random variant
				// added without a requirement therefore costs nothing, while the POTION_PA option
				// loses itemRequired.quantity of it.
				Item itm = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(itm, itemRequired.quantity);	
			}

			// Loot and custom text go on actLoot before execute(), which presents that result.
			getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.RECYCLE_SILK));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt5_res1a");
			getHouse().actLoot.execute();
		}
		
	}

	/// <summary>
	/// XP outcome of the body: the whole group gains gainXPGroup50, and the event window is rebuilt
	/// from the house with its remaining choices.
	/// </summary>
	[System.Serializable]
	public class EventActionInspectDeadBody2 : EventAction
	{
		public EventActionInspectDeadBody2() : base() {}
		
		public override void init() {
			base.init();
			name = TextManager.GetText("event_choice_inspect_dead_body");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();

			// Buff
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);

			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.addChoices();
			cfg.txtDescription = TextManager.GetText("event_genciv_opt5_res1b");
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventLootCivilianSpecial : EventLootBuilding
	{
		public EventLootCivilianSpecial() : base()
		{
			
		}

		public override bool canChest ()
		{	// On ne veut pas de coffre dans ces maisons
			return false;
		}
	}
}

[System.Serializable]
public class EventCivilianGeneric6 : EventCivilianGeneric
{
	public EventCivilianGeneric6() : base()
	{

	}

	public override void create ()
	{
		// The main option is one of two kill-rats variants. The extra KillRats option, gated on
		// one POTION_STRENGTH, always takes the full path of XP plus rest and search unlocks, and
		// consumes the potion.
		addOption(new EventActionMultiChoice().setChoice(new EventActionKillRats()).setChoice(new EventActionKillRats2()).choose());
		addOption(new EventActionKillRats().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH, 1)));
		// Searching among the rats costs a random unit some dodge, as EventActionSearchRats shows.
		addOption(new EventActionSearchRats());
 
		base.create();
	}

	public override string txtEnter ()
	{
		return TextManager.GetText("event_genciv_opt6");
	}

	[System.Serializable]
	public class EventActionKillRats : EventAction
	{
		public EventActionKillRats() : base() {}

		public override void init() {
			name = TextManager.GetText("event_choice_kill_rats");
			elapseMinutes = WorldConfig.timeSearch;
		}

		public override void execute() {
			setEventVisited();

			// Consomme un item
			if(itemRequired != null && itemRequired.id != 0) {
				Item itm = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(itm, itemRequired.quantity);	
			}

			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);

			UIEventConfig cfg = new UIEventConfig(getHouse());
			// Killing the rats adds both a Rest and a Search option to the house, each paired with
			// an unlock effect on the event window. KillRats2 unlocks only Search.
			getHouse().addOption(new EventActionRest());
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectRestUnlocked());
			getHouse().addOption(new EventActionSearch());
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());
		
			// The description is set after the new options exist, and addChoices() follows, before
			// the window is displayed.
			cfg.txtDescription = TextManager.GetText("event_genciv_opt6_res1a");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionKillRats2 : EventAction
	{
		public EventActionKillRats2() : base() {}
		
		public override void init() {
			name = TextManager.GetText("event_choice_kill_rats");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();
			
			UIEventConfig cfg = new UIEventConfig(getHouse());

			// The weaker rat outcome: no XP and no rest, only the search unlock.
			getHouse().addOption(new EventActionSearch());
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());
			
			cfg.txtDescription = TextManager.GetText("event_genciv_opt6_res1b");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionSearchRats : EventAction
	{
		public EventActionSearchRats() : base() {}
		public override void init() {
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();

			// A random unit loses dodge by WorldConfig.loseHPUnitLess, and its name is inserted
			// into the result text.
			Unit unit = Army.GetInstance().getRandomUnit();
			Army.GetInstance().unitLoseDodge(unit.type, WorldConfig.loseHPUnitLess);
			
			UIEventConfig cfg = new UIEventConfig(getHouse());
			// This result offers addOptCancelEvt() instead of the house's choices, unlike the
			// other outcomes here.
			cfg.addOptCancelEvt();
			cfg.txtDescription = StringUtils.Format(TextManager.GetText("event_genciv_opt6_res2"), unit.getName());
			
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}	
}

[System.Serializable]
public class EventCivilianGeneric7 : EventCivilianGeneric
{
	public EventCivilianGeneric7() : base()
	{

	}

	public override void create ()
	{
		addOption(new EventActionMultiChoice().setChoice(new EventActionKillSpiders()).setChoice(new EventActionKillSpiders2()).choose());
		addOption(new EventActionSearchSpiders());
		// Third option: a search gated on one POTION_INVISIBILITY, configured with
		// setUseItem(true) and setDropBooster(3).
		addOption(new EventActionSearch().setUseItem(true).setDropBooster(3).setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_INVISIBILITY, 1)));
 
		base.create();
	}	
	
	public override string txtEnter ()
	{
		return TextManager.GetText("event_genciv_opt7");
	}

	[System.Serializable]
	public class EventActionKillSpiders : EventAction
	{
		public EventActionKillSpiders() : base() {}
		
		public override void init() {
			name = TextManager.GetText("event_choice_kill_spiders");
		}
		
		public override void execute() {
			setEventVisited();

			// Get a random unit and inflict damage to him
			Unit unit = Army.GetInstance().getRandomUnit();
			// The unit's type identifies it to Army. Its name is reused below in the formatted
			// result text.
			Army.GetInstance().unitTakesDamages(unit.type, WorldConfig.loseHPUnitLess);
			
			UIEventConfig cfg = new UIEventConfig(getHouse());
	
			// Both spider variants unlock the same Search option. This one costs one unit some HP,
			// and KillSpiders2 gives group XP instead.
			getHouse().addOption(new EventActionSearch());
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());
			
			cfg.txtDescription = StringUtils.Format(TextManager.GetText("event_genciv_opt7_res1b"), unit.getName());
			
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionKillSpiders2 : EventAction
	{
		public EventActionKillSpiders2() : base() {}
		
		public override void init() {
			name = TextManager.GetText("event_choice_kill_spiders");
		}
		
		public override void execute() {
			setEventVisited();

			// The harmless spider outcome: group XP in place of damage to a unit.
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);

			UIEventConfig cfg = new UIEventConfig(getHouse());
		
			getHouse().addOption(new EventActionSearch());
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());

			cfg.txtDescription = TextManager.GetText("event_genciv_opt7_res1a");
			
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionSearchSpiders : EventAction
	{
		public EventActionSearchSpiders() : base() {}		
		public override void init() {
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();
		
			// The whole group takes damage of 1, a literal amount rather than a WorldConfig value.
			Army.GetInstance().groupTakesDamages(1);
			
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.addChoices();
			cfg.txtDescription = TextManager.GetText("event_genciv_opt7_res2");

			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

}

[System.Serializable]
public class EventCivilianGeneric8 : EventCivilianGeneric
{
	public EventCivilianGeneric8() : base()
	{

	}
	
	public override void create ()
	{
		addOption(new EventActionMultiChoice().setChoice(new EventActionWakeThemUp()).setChoice(new EventActionWakeThemUp2()).choose());
		// Searching while the occupants sleep hurts a random unit by WorldConfig.loseHPUnitLess
		// and names it in the text.
		addOption(new EventActionSearchSpecial());
		addOption(new EventActionSearch().setUseItem(true).setDropBooster(3).setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_INVISIBILITY, 1)));
		
		// Fourth option: one of two Assassin searches. One shows gold loot with 2 items, and the
		// other turns on the chest in the loot actLoot already holds.
		addOption(new EventActionMultiChoice().setChoice(new EventActionSearchUnit1()).setChoice(new EventActionSearchUnit2()).choose());
 
		base.create();
	}

	public override string txtEnter ()
	{
		return TextManager.GetText("event_genciv_opt8");
	}

	[System.Serializable]
	public class EventActionWakeThemUp : EventAction
	{
		public EventActionWakeThemUp() : base() {}
		
		public override void init() {
			name = TextManager.GetText("event_choice_wake_up_civilians");
		}
		
		public override void execute() {
			setEventVisited();

			UIEventConfig cfg = new UIEventConfig(getHouse());
			
			// This wake-up outcome only shows text and the choices; WakeThemUp2 starts a guard
			// fight instead.
			cfg.txtDescription = TextManager.GetText("event_genciv_opt8_res1a");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionWakeThemUp2 : EventAction
	{
		public EventActionWakeThemUp2() : base() {}
		
		public override void init() {
			name = TextManager.GetText("event_choice_wake_up_civilians");
		}
		
		public override void execute() {
			setEventVisited();

			// Ajout des gardes + actions perso si victoire + 1fight max
			getHouse().addUnitGroup(new UnitGroupGuard(), this);

			// The action passes itself to addUnitGroup alongside the guards. The window then opens
			// with addChoices(false) rather than the plain call.
			UIEventConfig cfg = new UIEventConfig(getHouse());
			
			cfg.txtDescription = TextManager.GetText("event_genciv_opt8_res1b");
			cfg.addChoices(false);
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}

		/// <summary>
		/// Victory path for the guard fight: it marks the visit, takes the success text from the
		/// house's battleUnitGroup, and sets battle loot at the house difficulty.
		/// </summary>
		public override void win ()
		{			
			// Action en cas de victoire:
			setEventVisited();
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
			getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty));
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionSearchSpecial : EventAction
	{
		public EventActionSearchSpecial() : base() {}		
		public override void init() {
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();
		
			// Get a random unit and inflict damage to him
			Unit unit = Army.GetInstance().getRandomUnit();
			Army.GetInstance().unitTakesDamages(unit.type, WorldConfig.loseHPUnitLess);
			
			UIEventConfig cfg = new UIEventConfig(getHouse());
			
			cfg.txtDescription = StringUtils.Format(TextManager.GetText("event_genciv_opt8_res2a"), unit.getName());
			
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionSearchUnit1 : EventActionSearch
	{
		public EventActionSearchUnit1() : base() {}

		public override void init() {
			// Assassin is stored as requiredUnit, and execute() gives that same unit type
			// gainXPUnit50.
			requiredUnit = BattleConfig.UnitType.Assassin;
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			// Gold loot with 2 items replaces whatever loot actLoot held.
			getHouse().actLoot.setLoot(new EventLootGold().setNbItems(2));
			getHouse().actLoot.txtLootCustom =TextManager.GetText("event_genciv_opt8_res2b");
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionSearchUnit2 : EventActionSearch
	{
		public EventActionSearchUnit2() : base() {}
		
		public override void init() {
			requiredUnit = BattleConfig.UnitType.Assassin;
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			// No new loot is set here: the loot already on actLoot gets its chest flag, so its
			// contents depend on what the house held before.
			getHouse().actLoot.loot.setChest(true);
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt8_res2c");
			getHouse().actLoot.execute();
		}
	}
}

[System.Serializable]
public class EventCivilianGeneric9 : EventCivilianGeneric
{
	public EventCivilianGeneric9() : base()
	{
		
	}

	public override void create ()
	{
		addOption(new EventActionTradeSpecial());
		// The multi-choice wraps only one action, the negotiation gated on UNIQUE_BOOKOFSELLER.
		addOption(new EventActionMultiChoice().setChoice(new EventActionNegotiate1().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER, 1))).choose());
 
		base.create();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText("event_genciv_opt9");
	}
	
	[System.Serializable]
	public class EventActionTradeSpecial : EventActionTrade
	{
		/// <summary>
		/// base.create() runs first, then merchant is replaced by a random merchant from the map,
		/// generated fresh.
		/// </summary>
		public override void create ()
		{
			base.create ();
			
			merchant = EventMerchant.getRandomInMap().generate();
		}
	}

	[System.Serializable]
	public class EventActionNegotiate1 : EventAction
	{
		public EventActionNegotiate1() : base() {}
		public override void init() {
			name = TextManager.GetText("event_choice_negotiate");
			elapseMinutes = WorldConfig.timeNegotiate;
		}

		public override void execute() {
			setEventVisited();
			
			// Successful negotiation pays rune loot with its own custom text and costs
			// WorldConfig.timeNegotiate.
			getHouse().actLoot.setLoot(new EventLootRune());
			getHouse().actLoot.txtLootCustom =TextManager.GetText("event_genciv_opt9_res1a");
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionNegotiate2 : EventAction
	{
		public EventActionNegotiate2() : base() {}
		public override void init() {
			name = TextManager.GetText("event_choice_negotiate");
			elapseMinutes = WorldConfig.timeNegotiate;
		}
		
		public override void execute() {
			setEventVisited();
			
			getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.UNIQUE_PILLOW));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt9_res1b");
			getHouse().actLoot.execute();
		}
	}
}

[System.Serializable]
public class EventCivilianGeneric10 : EventCivilianGeneric
{
	public EventCivilianGeneric10() : base()
	{
		
	}
	
	public override void create ()
	{
		addOption(new EventActionTalkErmit());
		addOption(new EventActionSearchLittle());  

		// Item-gated hermit talks. UNIQUE_BOOKOFBLUFF leads to unique-item loot and is not
		// consumed by its action. RECYCLE_BOOK is consumed in exchange for a UNIQUE_LANTERN.
		addOption(new EventActionTalkErmitItem().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF, 1)));
		addOption(new EventActionTalkErmitItem2().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.RECYCLE_BOOK, 1)));
		
		// Both unit variants store CrossBowMan as requiredUnit. Unit1 gives that unit XP, while
		// Unit2 gives the whole group XP.
		addOption(new EventActionMultiChoice().setChoice(new EventActionTalkErmitUnit1()).setChoice(new EventActionTalkErmitUnit2()).choose());
 
		base.create();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText("event_genciv_opt10");
	}

	[System.Serializable]
	public class EventActionTalkErmit : EventAction
	{
		public EventActionTalkErmit() : base() {}
		
		public override void init() {
			name = TextManager.GetText("event_choice_talk_hermit");
		}
		
		public override void execute() {
			setEventVisited();

			UIEventConfig cfg = new UIEventConfig(getHouse());
			
			// The plain hermit talk changes nothing and only redisplays the event with its text.
			cfg.txtDescription = TextManager.GetText("event_genciv_opt10_res1a");
			
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionTalkErmitItem : EventAction
	{
		public EventActionTalkErmitItem() : base() {}
		public override void init() {
			name = TextManager.GetText("event_choice_talk_hermit");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();
			
			// Unique-item loot goes through actLoot and shares the result text with the lantern
			// trade.
			getHouse().actLoot.setLoot(new EventLootUniqueItem());
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt10_res1d");
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionTalkErmitItem2 : EventAction
	{
		public EventActionTalkErmitItem2() : base() {}
		public override void init() {
			name = TextManager.GetText("event_choice_talk_hermit");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();

			// Consomme un item
			if(itemRequired != null && itemRequired.id != 0) {
				Item itm = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(itm, itemRequired.quantity);	
			}

			// Runs after the book is consumed, so the lantern comes at the cost of one
			// RECYCLE_BOOK.
			getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.UNIQUE_LANTERN));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt10_res1d");
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionTalkErmitUnit1 : EventAction
	{
		public EventActionTalkErmitUnit1() : base() {}
		
		public override void init() {
			requiredUnit = BattleConfig.UnitType.CrossBowMan;
			name = TextManager.GetText("event_choice_talk_hermit");
		}
		
		public override void execute() {
			setEventVisited();
			
			// The CrossBowMan stored in init() receives gainXPUnit50.
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);

			UIEventConfig cfg = new UIEventConfig(getHouse());
			
			cfg.txtDescription = TextManager.GetText("event_genciv_opt10_res1b");
			
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionTalkErmitUnit2 : EventAction
	{
		public EventActionTalkErmitUnit2() : base() {}
		
		public override void init() {
			requiredUnit = BattleConfig.UnitType.CrossBowMan;
			name = TextManager.GetText("event_choice_talk_hermit");
		}
		
		public override void execute() {
			setEventVisited();
			
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			
			UIEventConfig cfg = new UIEventConfig(getHouse());
			
			cfg.txtDescription = TextManager.GetText("event_genciv_opt10_res1c");
			
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}
}

[System.Serializable]
public class EventCivilianGeneric11 : EventCivilianGeneric
{
	public EventCivilianGeneric11() : base()
	{
		
	}
	
	public override void create ()
	{
		// The first option is one of two searches. One is a plain search that drops one
		// RECYCLE_BOOK; the other is this class's own SearchSpecial, which gives only a text
		// result.
		addOption(new EventActionMultiChoice().setChoice(new EventActionSearch().setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.RECYCLE_BOOK))).setChoice(new EventActionSearchSpecial()).choose());		
		addOption(new EventActionSearchUnit());

		addOption(new EventActionSearchItem().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_PENDULUM, 1)));
 
		base.create();
	}
	
	public override string txtEnter ()
	{
		return TextManager.GetText("event_genciv_opt11");
	}

	/// <summary>
	/// A separate class from Generic8's action of the same name. This one applies no damage and
	/// just redisplays the event.
	/// </summary>
	[System.Serializable]
	public class EventActionSearchSpecial : EventAction
	{
		public EventActionSearchSpecial() : base() {}		
		public override void init() {
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();

			UIEventConfig cfg = new UIEventConfig(getHouse());
			
			cfg.txtDescription = TextManager.GetText("event_genciv_opt11_res1b");
			
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionSearchUnit : EventAction
	{
		public EventActionSearchUnit() : base() {}
		
		public override void init() {
			requiredUnit = BattleConfig.UnitType.Mage;
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();
			// The Mage set in init() gains gainXPUnit50 before book loot is shown.
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			
			getHouse().actLoot.setLoot(new EventLootBook());
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt11_res1a");
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionSearchItem : EventAction
	{
		public EventActionSearchItem() : base() {}
		
		public override void init() {
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		public override void execute() {
			setEventVisited();
			
			// Like Generic8's SearchUnit2, this sets the chest flag on the loot already on
			// actLoot. The UNIQUE_PENDULUM that gates this option is not consumed here.
			getHouse().actLoot.loot.setChest(true);
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genciv_opt11_res1c");
			getHouse().actLoot.execute();
		}
	}
}
	
#endregion
