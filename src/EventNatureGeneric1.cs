/// <summary>
/// Sets up a nature event whose main options restore a fire, along with the follow-up options that
/// restoring it adds to the house. create() adds one option taken from a multi-choice over two fire
/// actions, then a lantern-gated third fire action, and calls base.create() last. The first and
/// third fire actions add a bandit search and a shovel-gated building-loot search to the house,
/// then redisplay the event. The second fire action registers a bear group and leaves its reward to
/// win(). Each execute() marks the event visited first, then ends by showing a UIEventConfig or by
/// running the house's shared actLoot.
/// </summary>
[System.Serializable]
public class EventNatureGeneric1 : EventNatureGeneric {

    public override void create()
    {
        // The value returned by choose() on a multi-choice built from the first two fire actions
        // is added as one option. Both actions set the same label and time cost in init(), so the
        // button looks the same and only the outcome differs.
        addOption(
            new EventActionMultiChoice()
            .setChoice(
                new EventActionRestoreFire1()
            )
            .setChoice(
                new EventActionRestoreFire2()
            )
            .choose()
        );
        
        // A third fire outcome, added as its own option and tied to one unique lantern through
        // setItemRequired.
        addOption(new EventActionRestoreFire3().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN, 1)));
        
        // The base create() runs only after this event's own options have been added.
        base.create();
    }

    public override string txtEnter() { return TextManager.GetText("event_gennat_opt1"); }
    
    [System.Serializable]
    public class EventActionRestoreFire1 : EventAction {
        /// <summary>
        /// All three fire actions share this label and use WorldConfig.timeSearch as their time
        /// cost.
        /// </summary>
        public override void init()
        {
            name = TextManager.GetText("event_choice_fire_going_again");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // Queues a search-unlocked effect on the event window before the window is redisplayed
	        // below.
	        UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectSearchUnlocked());
	        // Adds the bandit search and the shovel-gated building-loot search to the house before
	        // the UIEventConfig is built, so the refreshed screen is created after the house
	        // already holds them.
	        getHouse().addOption(new EventActionSearch1());
        
        	getHouse().addOption(
            new EventActionSearch()
            .setLoot(
                new EventLootBuildingItem()
            )
            .setItemRequired(
                ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_SHOVEL,1)
            ));

        	UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
		    // addChoices() is called with no argument here, while the outcomes that register a
		    // unit group pass false.
		    uiConfig.addChoices();
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt1_res1a");
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
    
    [System.Serializable]
    public class EventActionRestoreFire2 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_fire_going_again");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
	        
	        // Registers a bear group and passes this action, whose win() below builds the reward.
	        getHouse().addUnitGroup(new UnitGroupBearEvent(), this);

		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt1_res1b");
		    // addChoices(false) is used by every outcome in these files that registers a unit
		    // group.
		    uiConfig.addChoices(false);
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
        
        /// <summary>
        /// Marks the event visited again, then grants battle loot scaled by the house's difficulty
        /// through the shared actLoot.
        /// </summary>
        public override void win()
		{
			setEventVisited();
			
			EventLootBattle lootBattle = new EventLootBattle();
			lootBattle.setDifficulty(getHouse().difficulty);
			
			// The custom text comes from battleUnitGroup and is set before execute() runs the
			// loot.
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
			getHouse().actLoot.setLoot(lootBattle);
			getHouse().actLoot.execute();
		}
    }
    
    [System.Serializable]
    public class EventActionRestoreFire3 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_fire_going_again");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        // Adds the same two options as the first fire outcome, but grants group XP and queues
	        // a rest-unlocked effect instead of the search-unlocked one.
	        setEventVisited();
	        
	        getHouse().addOption(new EventActionSearch1());
        
        	getHouse().addOption(
            new EventActionSearch()
            .setLoot(
                new EventLootBuildingItem()
            )
            .setItemRequired(
                ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_SHOVEL,1)
            ));
	        
	        Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
	        UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtEffect.addEffect(new UIEventEffectRestUnlocked());
        
        	UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt1_res1c");
		    uiConfig.addChoices(false);
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
    
    /// <summary>
    /// The bandit search that the fire outcomes add. execute() registers a bandit group, and win()
    /// pays out battle loot the same way as the bear outcome.
    /// </summary>
    [System.Serializable]
    public class EventActionSearch1 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_search");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
	        
	        getHouse().addUnitGroup(new UnitGroupBandits(), this);

		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt1_res2");
		    uiConfig.addChoices(false);
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
        
        public override void win()
		{
			setEventVisited();
			
			EventLootBattle lootBattle = new EventLootBattle();
			lootBattle.setDifficulty(getHouse().difficulty);
			
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
			getHouse().actLoot.setLoot(lootBattle);
			getHouse().actLoot.execute();
		}
    }
}
