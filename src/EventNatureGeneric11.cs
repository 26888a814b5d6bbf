/// <summary>
/// Defines a nature event built on EventNatureSearch that offers a fast search, a slow search and
/// fishing, added in that order before base.create(). Each nested harvest action marks the event
/// visited first. Two of them grant potions through the house's shared actLoot, and the third only
/// redisplays the event with a text.
/// </summary>
[System.Serializable]
public class EventNatureGeneric11 : EventNatureSearch {

    public override void create()
    {
        addOption(new EventActionSearchFast());
        addOption(new EventActionSearchSlow());
        addOption(new EventActionFish());
        
        base.create();
    }

    public override string txtEnter() { return TextManager.GetText("event_gennat_opt11"); }
    
    [System.Serializable]
    public class EventActionHarvest1 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_harvest");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // Two potions here versus four in the second harvest. Each harvest sets its loot and
	        // custom text before running actLoot.
	        getHouse().actLoot.setLoot(new EventLootPotion().setNbItems(2));
	        getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt11_res1a");
	        getHouse().actLoot.execute();
        }
    }
    
    [System.Serializable]
    public class EventActionHarvest2 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_harvest");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        getHouse().actLoot.setLoot(new EventLootPotion().setNbItems(4));
	        getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt11_res1b");
	        getHouse().actLoot.execute();
        }
    }
    
    [System.Serializable]
    public class EventActionHarvest3 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_harvest");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // The third harvest grants nothing: it rebuilds the event screen with all choices and
	        // its own description.
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
	        uiConfig.addChoices();
	        uiConfig.txtDescription = TextManager.GetText("event_gennat_opt11_res1c");
	        UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
}
