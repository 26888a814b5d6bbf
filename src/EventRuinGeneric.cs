/*
 * Builds a family of ruin events and the player actions inside them. EventRuinGeneric.choose()
 * picks one variant type from a static list, creates it by reflection and, if the floor store
 * allows a quest here, links a random quest fight to it in both directions. Most variants add
 * their options in create() before calling base.create(). The nested actions end in one of two
 * ways: they apply XP, damage, gold loss or item use and then show a UIEventConfig with choices,
 * or they hand off to the house's shared actLoot action. Fight actions register a guard group,
 * call addChoices(false), and give battle loot later through win().
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class EventRuinGeneric : EventRuin
{
	/// <summary>
	/// Static, so one list is shared by every ruin event. Every EventRuinGeneric constructor
	/// replaces it, including each variant constructor through base(). It is marked non-serialized,
	/// so saved events carry only their own state.
	/// </summary>
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<Type> events;
	/// <summary>
	/// Pool of quest types that choose() draws from when the floor store allows a quest for this
	/// event; it is rebuilt on every construction, like events.
	/// </summary>
	[System.NonSerialized]
	[DoNotSerialize]
	public static List<Type> quests;

	/// <summary>
	/// Fills the static pools before setting the per-instance defaults. Creating any variant by
	/// reflection in choose() runs this again and swaps in new lists with the same content.
	/// </summary>
	public EventRuinGeneric() : base()
	{
		List<Type> l = new List<Type>();
		l.Add(typeof(EventRuinGeneric1));
		l.Add(typeof(EventRuinGeneric2));
		l.Add(typeof(EventRuinGeneric3));
		l.Add(typeof(EventRuinGeneric4));
		l.Add(typeof(EventRuinGeneric5));
		l.Add(typeof(EventRuinGeneric6));
		l.Add(typeof(EventRuinGeneric7));
		l.Add(typeof(EventRuinGeneric8));
		l.Add(typeof(EventRuinGeneric9));
		l.Add(typeof(EventRuinGeneric11));
		l.Add(typeof(EventRuinGeneric12));
		l.Add(typeof(EventRuinGeneric15));
		l.Add(typeof(EventRuinGeneric16));
		l.Add(typeof(EventRuinGeneric17));
		l.Add(typeof(EventRuinGeneric18));
		l.Add(typeof(EventRuinGeneric19));
		l.Add(typeof(EventRuinGeneric20));
		// Holds 17 types, so valid indices run from 0 to 16, and the numbering skips some values.
		// For example, index 9 gives EventRuinGeneric11, not EventRuinGeneric10.
		events = l;
		
		List<Type> l2 = new List<Type>();
		l2.Add(typeof(EventRuinGenericListQuest1));
		l2.Add(typeof(EventRuinGenericListQuest2));
		quests = l2;
		
		// These are per-instance defaults that every variant inherits through base(). canHaveFight
		// is set here, but choose() sets hasFight only on the variant it returns.
		eventID = EventLibrary.EVT_ID.RUIN_GENERIC;
		battleTileset = TilesetLibrary.TILESET.INTERIOR;
		canHaveFight = true;
	}		
	
	/// <summary>
	/// Returns a new variant rather than this instance. The quest check runs against the generic
	/// event (this), while the fight flag and quest go on the returned variant.
	/// </summary>
	public override EventHouse choose()
	{
		// A non-negative indexDebug forces a fixed variant. With indexDebug = 3, events[3] gives
		// EventRuinGeneric4. Any value of 17 or more makes the List indexer throw
		// ArgumentOutOfRangeException.
		int rd = indexDebug > -1 ? indexDebug : RandomConfig.Range(0,events.Count);
		EventHouse evt = Activator.CreateInstance(events[rd]) as EventHouse;
		// When a quest is allowed, the variant is marked as having a fight and gets one quest
		// instance, chosen at random from the two quest types.
		if(WorldFloorStore.GetInstance().canBeQuest(this))
		{
			evt.hasFight = true;
			EventQuest evtQuest = Activator.CreateInstance(quests[RandomConfig.Range(0,quests.Count)]) as EventQuest;
			evtQuest.isInBuilding = true;
			// The link goes both ways: the quest points to its building, and the building stores
			// the quest as its fight. Code on either side can reach the other.
			evtQuest.building = evt;
			evt.evtFight = evtQuest;
		}
		return evt;
	}
	
	/// <summary>
	/// Sets the building field from the current floor type before deferring to the base
	/// implementation. Ruin and Castle share the burned-house case. Any other floor type leaves the
	/// field at whatever value it already had.
	/// </summary>
	public override EventLibrary.BUILDING getBuilding()
	{
		switch(WorldFloorStore.GetInstance().getFloorCurrentType())
		{
		case GameConfig.FloorType.Town :
			building = EventLibrary.BUILDING.SLUM;
			break;
		case GameConfig.FloorType.Mountain :
			building = EventLibrary.BUILDING.DESTROYED_CHALET;
			break;
		case GameConfig.FloorType.Ruin :
		case GameConfig.FloorType.Castle :
			building = EventLibrary.BUILDING.BURNED_HOUSE;
			break;
		}
		return base.getBuilding();
	}
	
	/// <summary>
	/// Only the slum building gets its own tileset. The chalet and burned-house cases break out of
	/// the switch and fall through to the base tileset, just as unmatched buildings do.
	/// </summary>
	public override TilesetLibrary.TILESET getTileset()
	{
		// Calling getBuilding() here also rewrites the building field from the current floor, so
		// the tileset always follows the floor that is active when it is asked for.
		switch(getBuilding())
		{
		case EventLibrary.BUILDING.SLUM :
			return TilesetLibrary.TILESET.TOWNSLUM;
		case EventLibrary.BUILDING.DESTROYED_CHALET :
			break;
		case EventLibrary.BUILDING.BURNED_HOUSE :
			break;
		}
		return base.getTileset();
	}

	/// <summary>
	/// Stores the localized title in the title field, then returns the base result. The text
	/// therefore tracks the building that getBuilding() resolves at call time.
	/// </summary>
	public override string getTitle()
	{
		switch(getBuilding())
		{
		case EventLibrary.BUILDING.SLUM :
			title = TextManager.GetText("event_title_slum");
			break;
		case EventLibrary.BUILDING.DESTROYED_CHALET :
			title = TextManager.GetText("event_title_destroyedchalet");
			break;
		case EventLibrary.BUILDING.BURNED_HOUSE :
			title = TextManager.GetText("event_title_burnedhouse");
			break;
		}
		return base.getTitle();
	}

	/// <summary>
	/// The intro, rain intro and night intro texts are the same for every variant, because none of
	/// the subclasses shown override them.
	/// </summary>
	public override string txtIntro()
	{
		return TextManager.GetText("event_genruin_intro");
	}
	public override string txtIntroRain()
	{
		return TextManager.GetText("event_genruin_introrain");
	}
	public override string txtIntroNight()
	{
		return TextManager.GetText("event_genruin_intronight");
	}
}

/// <summary>
/// Unlike the other variants, this one builds its options on entry in beforeEnter, not in create().
/// </summary>
[System.Serializable]
public class EventRuinGeneric1 : EventRuinGeneric
{
	public EventRuinGeneric1() : base()
	{
	}

	public override void create()
	{		
		base.create();
	}
	
	public override void beforeEnter()
	{
		base.beforeEnter();

		// Clears after base.beforeEnter() so that only the three feeding exchanges remain.
		// Entering again rebuilds them, so options never pile up across visits.
		options.Clear();
		
		EventLoot loot = new EventLootRune().setQt(1);	
		addOption(new EventActionFeedChildrenLittle().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_APPLE,1)).setReward(loot));
		// One gold loot object with two items is shared as the reward of both the bread option and
		// the meat option.
		EventLoot loot2 = new EventLootGold().setNbItems(2);
		addOption(new EventActionFeedChildrenAll().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_BREAD,1)).setReward(loot2));
		addOption(new EventActionFeedChildrenAll().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_MEAT,1)).setReward(loot2));
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("event_genruin_opt1");
	}

	[System.Serializable]
	public class EventActionFeedChildrenLittle : EventActionExchange
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_feed_little");
		}

		public override string txtReward()
		{	
			return TextManager.GetText("event_genruin_opt1_res1a");
		}
	}
		
	[System.Serializable]
	public class EventActionFeedChildrenAll : EventActionExchange
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_feed_full");
		}

		/// <summary>
		/// Group XP is granted before the base exchange runs, so the XP comes on top of whatever
		/// the exchange itself does with the item and reward.
		/// </summary>
		public override void execute()
		{
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);	
			base.execute();
		}

		public override string txtReward()
		{	
			return TextManager.GetText("event_genruin_opt1_res1a");
		}
	}
}

[System.Serializable]
public class EventRuinGeneric2 : EventRuinGeneric
{
	public EventRuinGeneric2() : base()
	{
	}

	/// <summary>
	/// The first option is one of the three story actions, as resolved by choose(). The second is a
	/// small search. Both are added before base.create() runs.
	/// </summary>
	public override void create()
	{		
		addOption(new EventActionMultiChoice().setChoice(new EventActionTellStory1()).setChoice(new EventActionTellStory2()).setChoice(new EventActionTellStory3()).choose());		
		addOption(new EventActionSearchLittle());
		base.create();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("event_genruin_opt2");
	}

	[System.Serializable]
	public class EventActionTellStory1 : EventAction
	{
		public override void create()
		{
			name = TextManager.GetText("event_choice_talk");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();				
			UIEventConfig cfg = new UIEventConfig(getHouse());
			// Registers a guard group against this action. addChoices(false) then builds the
			// choices without the usual flag, so the outcome continues through the fight, and
			// win() below pays out.
			getHouse().addUnitGroup(new UnitGroupGuard(),this);
			cfg.txtDescription = TextManager.GetText("event_genruin_opt2_res1a");
			cfg.addChoices(false);		
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
		
		/// <summary>
		/// Called after the guard fight is won. The battle group's success text is set as the
		/// custom loot text, battle loot scaled by the house difficulty is set, and the shared loot
		/// action runs.
		/// </summary>
		public override void win()
		{
			setEventVisited();
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
			getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty));
			getHouse().actLoot.execute();	
		}
	}

	[System.Serializable]
	public class EventActionTellStory2 : EventAction
	{
		public override void create()
		{
			name = TextManager.GetText("event_choice_talk");
			elapseMinutes = WorldConfig.timeSearch;
		}
		/// <summary>
		/// Gives the same difficulty-scaled battle loot as winning the fight, but directly, with
		/// its own text and no combat.
		/// </summary>
		public override void execute()
		{
			setEventVisited();	
			getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt2_res1b");
			getHouse().actLoot.execute();	
		}
	}

	[System.Serializable]
	public class EventActionTellStory3 : EventAction
	{
		public override void create()
		{
			name = TextManager.GetText("event_choice_talk");
			elapseMinutes = WorldConfig.timeSearch;
		}
		/// <summary>
		/// Group XP plus a text screen with the normal choices; no loot and no fight.
		/// </summary>
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);	
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.addChoices();
			cfg.txtDescription = TextManager.GetText("event_genruin_opt2_res1c");	
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}
}

[System.Serializable]
public class EventRuinGeneric3 : EventRuinGeneric
{
	public EventRuinGeneric3() : base()
	{
	}

	/// <summary>
	/// Adds one of the two share-story actions as resolved by choose(). An assassin-only story
	/// option sits beside it.
	/// </summary>
	public override void create()
	{		
		addOption(new EventActionMultiChoice().setChoice(new EventActionShareStory1()).setChoice(new EventActionShareStory2()).choose());		
		addOption(new EventActionShareStoryJeda());
		base.create();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("event_genruin_opt3");
	}

	[System.Serializable]
	public class EventActionShareStory1 : EventAction
	{
		public override void create()
		{
			name = TextManager.GetText("event_choice_talk");
		}
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);	
			
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.addChoices();
			cfg.txtDescription = TextManager.GetText("event_genruin_opt3_res1a");
			
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionShareStory2 : EventAction
	{
		public override void create()
		{
			name = TextManager.GetText("event_choice_talk");
		}
		public override void execute()
		{
			setEventVisited();
			
			UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectStealUnlocked());
			
			UIEventConfig cfg = new UIEventConfig(getHouse());
			// The steal option is added to the house before addChoices() is called, so it is
			// already in place when the choices for this screen are built.
			getHouse().addOption(new EventActionMultiChoice().setChoice(new EventActionStealFight()).setChoice(new EventActionStealLoot()).choose());
			cfg.addChoices();			
			cfg.txtDescription = TextManager.GetText("event_genruin_opt3_res1b");
			
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}
		
	[System.Serializable]
	public class EventActionShareStoryJeda : EventAction
	{
		public override void create()
		{
			requiredUnit = BattleConfig.UnitType.Assassin;
			name = TextManager.GetText("event_choice_talk");
			elapseMinutes = WorldConfig.timeSearch;
		}

		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);	
			
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.addChoices();
			cfg.txtDescription = TextManager.GetText("event_genruin_opt3_res1c");
			
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}
	
	[System.Serializable]
	public class EventActionStealFight : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_steal");
		}

		public override void execute()
		{
			setEventVisited();
			UIEventConfig cfg = new UIEventConfig(getHouse());
			getHouse().addUnitGroup(new UnitGroupGuard(),this);
			cfg.txtDescription = TextManager.GetText("event_genruin_opt3_res2");
			cfg.addChoices(false);			
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
		
		public override void win()
		{
			setEventVisited();
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
			getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty));
			getHouse().actLoot.execute();				
		}
	}

	[System.Serializable]
	public class EventActionStealLoot : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_steal");
			elapseMinutes = WorldConfig.timeSearch;
		}

		public override void execute()
		{
			setEventVisited();
			getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty));
			getHouse().actLoot.execute();				
		}
	}
}

[System.Serializable]
public class EventRuinGeneric4 : EventRuinGeneric
{
	public bool hasHeal;

	public EventRuinGeneric4() : base()
	{
	}

	/// <summary>
	/// There are four options: a random heal outcome, a potion-based heal, a paladin-only option
	/// and a small search.
	/// </summary>
	public override void create()
	{		
		addOption(new EventActionMultiChoice().setChoice(new EventActionHeal1()).setChoice(new EventActionHeal2()).choose());
		// The exchange requires one heal potion, with the reward set to null and the item check
		// turned off. The payout comes from the unique-item loot that Heal3.execute sets on
		// actLoot after the exchange.
		addOption(new EventActionHeal3().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_HEAL,1)).setReward(null).setCheckItem(false));
		addOption(new EventActionHealPaladin());
		addOption(new EventActionSearchLittle());
		base.create();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("event_genruin_opt4");
	}

	[System.Serializable]
	public class EventActionHeal1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_heal");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.txtDescription = TextManager.GetText("event_genruin_opt4_res1a");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionHeal2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_heal");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			getHouse().actLoot.setLoot(new EventLootGold());
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt4_res1b");
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionHeal3 : EventActionExchange
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_heal");
		}
		/// <summary>
		/// The base exchange runs first, before the loot is set up. Then actLoot is pointed at one
		/// unique item with its own text and executed.
		/// </summary>
		public override void execute()
		{
			setEventVisited();
			base.execute();
			getHouse().actLoot.setLoot(new EventLootUniqueItem().setQt(1));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt4_res1c");
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionHealPaladin : EventAction
	{
		public override void init()
		{
			requiredUnit = BattleConfig.UnitType.Paladin;
			name = TextManager.GetText("event_choice_stay_with");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(BattleConfig.UnitType.Paladin,WorldConfig.gainXPUnit100);
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.txtDescription = TextManager.GetText("event_genruin_opt4_res2");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}
}


[System.Serializable]
public class EventRuinGeneric5 : EventRuinGeneric
{
	public EventRuinGeneric5() : base()
	{
	}

	public override void create()
	{		
		// One of the two insist outcomes, as resolved by choose(), plus a crossbowman-only insist
		// option.
		addOption(new EventActionMultiChoice().setChoice(new EventActionInsist1()).setChoice(new EventActionInsist2()).choose());
		addOption(new EventActionInsistMeledar());
		base.create();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("event_genruin_opt5");
	}

	[System.Serializable]
	public class EventActionInsist1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_insist");
		}
		public override void execute()
		{
			setEventVisited();
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.addChoices();
			cfg.txtDescription = TextManager.GetText("event_genruin_opt5_res1a");
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionInsist2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_insist");
		}
		public override void execute()
		{
			setEventVisited();
			UIEventConfig cfg = new UIEventConfig(getHouse());
			// Uses a lone-guard group instead of the full guard group used elsewhere, then follows
			// the same win() loot path.
			getHouse().addUnitGroup(new UnitGroupGuardAlone(),this);
			cfg.txtDescription = TextManager.GetText("event_genruin_opt5_res1b");
			cfg.addChoices(false);			
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
		
		public override void win()
		{
			setEventVisited();
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
			getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(getHouse().difficulty));
			getHouse().actLoot.execute();				
		}
	}
	
	[System.Serializable]
	public class EventActionInsistMeledar : EventAction
	{
		public override void init()
		{
			requiredUnit = BattleConfig.UnitType.CrossBowMan;
			name = TextManager.GetText("event_choice_insist");
		}

		/// <summary>
		/// Gives the crossbowman XP and runs actLoot with custom text, but never calls setLoot. It
		/// pays out whatever loot actLoot already holds.
		/// </summary>
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit,WorldConfig.gainXPUnit50);	
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt5_res1c");
			getHouse().actLoot.execute();	
		}
	}
}

[System.Serializable]
public class EventRuinGeneric6 : EventRuinGeneric
{
	public EventRuinGeneric6() : base()
	{
	}

	public override void create()
	{		
		// A regular search, a search gated on owning one lantern, and a spearman-only option, all
		// added before base.create().
		addOption(new EventActionSearch());
		addOption(new EventActionUnique().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN,1)));
		addOption(new EventActionSpearman());
		
		base.create();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("event_genruin_opt6");
	}
	
	[System.Serializable]
	public class EventActionUnique : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			// Setting both the minimum and the maximum quantity to 1 yields exactly one unique
			// item.
			getHouse().actLoot.setLoot(new EventLootUniqueItem().setQtMin(1).setQtMax(1));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt6_res1a");
			getHouse().actLoot.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionSpearman : EventAction
	{
		public override void init()
		{
			requiredUnit = BattleConfig.UnitType.SpearMan;
			name = TextManager.GetText("event_choice_search");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit,WorldConfig.gainXPUnit50);
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.txtDescription = TextManager.GetText("event_genruin_opt6_res1b");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}
}

[System.Serializable]
public class EventRuinGeneric7 : EventRuinGeneric
{
	public EventRuinGeneric7() : base()
	{
	}

	public override void create()
	{		
		// One of the three help outcomes is offered for free, as resolved by choose(). The next
		// two options are the same actions made to cost an item.
		addOption(new EventActionMultiChoice().setChoice(new EventActionHelp1()).setChoice(new EventActionHelp2()).setChoice(new EventActionHelp3()).choose());
		// The same actions as in the random choice, but with an item requirement and no item
		// check. In execute, the item is consumed only when itemRequired is set and is not EMPTY,
		// so the random variant spends nothing.
		addOption(new EventActionHelp2().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH,1)).setCheckItem(false));
		addOption(new EventActionHelp3().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.RECYCLE_TOOLS,1)).setCheckItem(false));

		base.create();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("event_genruin_opt7");
	}

	[System.Serializable]
	public class EventActionHelp1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_help");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			getHouse().actLoot.setLoot(new EventLootGold());
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt7_res1a");
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionHelp2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_help");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			// This runs only for the item-gated copies. It looks up the owned stack and consumes
			// itemRequired.quantity, which is 1 for the strength potion.
			if(itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(item,itemRequired.quantity);
			}
			
			getHouse().actLoot.setLoot(new EventLootGold().setNbItems(2));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt7_res1b");
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionHelp3 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_help");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			if(itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(item,itemRequired.quantity);
			}
			// The payout rises with the cost: Help1 sets plain gold loot, Help2 two gold items,
			// and Help3 three.
			getHouse().actLoot.setLoot(new EventLootGold().setNbItems(3));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt7_res1c");
			getHouse().actLoot.execute();
		}
	}
}

[System.Serializable]
public class EventRuinGeneric8 : EventRuinGeneric
{
	public EventRuinGeneric8() : base()
	{
	}

	public override void create()
	{		
		addOption(new EventActionMultiChoice().setChoice(new EventActionInvestigate1()).setChoice(new EventActionInvestigate2()).setChoice(new EventActionInvestigate3()).choose());
		// The same investigate outcome as the random one, but it costs one potion taken in
		// execute(). The item check is turned off for it, as with the other gated copies.
		addOption(new EventActionInvestigate1().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_PA,1)));
		addOption(new EventActionMultiChoice().setChoice(new EventActionLeave1()).setChoice(new EventActionLeave2()).choose());
		// The leave button is hidden, so the random run-away option is the only way to back out
		// listed here.
		actEnter.displayLeave = false;

		base.create();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("event_genruin_opt8");
	}

	[System.Serializable]
	public class EventActionInvestigate1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_investigate");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			if(itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(item,itemRequired.quantity);
			}
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt8_res1a");
			getHouse().actLoot.execute();
		}
	}

	[System.Serializable]
	public class EventActionInvestigate2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_investigate");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.txtDescription = TextManager.GetText("event_genruin_opt8_res1b");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionInvestigate3 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_investigate");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.txtDescription = TextManager.GetText("event_genruin_opt8_res1c");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}
	
	[System.Serializable]
	public class EventActionLeave1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_runaway");
		}
		public override void execute()
		{
			setEventVisited();
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.txtDescription = TextManager.GetText("event_genruin_opt8_res2a");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}
	
	[System.Serializable]
	public class EventActionLeave2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_runaway");
		}
		public override void execute()
		{
			setEventVisited();
			// This run-away outcome costs gold before the text is shown. The other one costs
			// nothing.
			Bag.GetInventory().loseGold(WorldConfig.loseGold50);
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.txtDescription = TextManager.GetText("event_genruin_opt8_res2b");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}
}

[System.Serializable]
public class EventRuinGeneric9 : EventRuinGeneric
{
	public EventRuinGeneric9() : base()
	{
	}

	public override void create()
	{		
		addOption(new EventActionMultiChoice().setChoice(new EventActionGoDown1()).setChoice(new EventActionGoDown2()).choose());
		// The second option is a multi-choice built from a single action, so it always resolves to
		// the mage descent.
		addOption(new EventActionMultiChoice().setChoice(new EventActionGoDownMage1()).choose());
		base.create();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("event_genruin_opt9");
	}

	[System.Serializable]
	public class EventActionGoDown1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_go_down");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.txtDescription = TextManager.GetText("event_genruin_opt9_res1a");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionGoDown2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_go_down");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			// Costs the whole group HP using the smaller loss constant and gives no loot.
			Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.txtDescription = TextManager.GetText("event_genruin_opt9_res1b");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}

	[System.Serializable]
	public class EventActionGoDownMage1 : EventAction
	{
		public override void init()
		{
			requiredUnit = BattleConfig.UnitType.Mage;
			name = TextManager.GetText("event_choice_go_down");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit,WorldConfig.gainXPUnit50);
			getHouse().actLoot.setLoot(new EventLootUniqueItem().setQt(1));
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt9_res1c");
			getHouse().actLoot.execute();
		}
	}

	/// <summary>
	/// Gives the mage XP and also damages it, then shows a text screen with the normal choices.
	/// </summary>
	[System.Serializable]
	public class EventActionGoDownMage2 : EventAction
	{
		public override void init()
		{
			requiredUnit = BattleConfig.UnitType.Mage;
			name = TextManager.GetText("event_choice_go_down");
			elapseMinutes = WorldConfig.timeSearch;
		}
		public override void execute()
		{
			setEventVisited();
			Army.GetInstance().unitGainXP(requiredUnit,WorldConfig.gainXPUnit50);
			Army.GetInstance().unitTakesDamages(BattleConfig.UnitType.Mage,WorldConfig.loseHPUnitLess);
			UIEventConfig cfg = new UIEventConfig(getHouse());
			cfg.txtDescription = TextManager.GetText("event_genruin_opt9_res1d");
			cfg.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(cfg);
		}
	}
}

/// <summary>
/// Inherits from EventRuinSearch, not EventRuinGeneric, so it takes none of the shared building,
/// tileset, title or intro logic and is absent from the events pool.
/// </summary>
[System.Serializable]
public class EventRuinGeneric10 : EventRuinSearch
{
	public EventRuinGeneric10() : base()
	{
	}

	public override void create()
	{		
		addOption(new EventActionSearchFast());
		addOption(new EventActionSearchSlow());
		// Search gated on one lantern, with its loot replaced by a building-item loot.
		addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN,1)));
		addOption(new EventActionRest());
		
		base.create();
	}
	
	public override string txtEnter()
	{
		return TextManager.GetText("event_genruin_opt10");
	}
}
