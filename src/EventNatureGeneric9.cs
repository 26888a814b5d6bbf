/// <summary>
/// Defines a nature event about mining. create() adds a mining action taken from a multi-choice
/// over three, a mining option tied to one strength potion and a small search, then calls
/// base.create(). The first two mining actions grant crafting loot through the house's shared
/// actLoot, two items and one item respectively, and the third only redisplays the event. The first
/// also consumes its required item when one is set.
/// </summary>
[System.Serializable]
public class EventNatureGeneric9 : EventNatureGeneric {

    public override void create()
    {
        // The value returned by choose() on a multi-choice built from the three mining actions is
        // added as one option; all three share the same label and time cost.
        addOption(
            new EventActionMultiChoice()
            .setChoice(
                new EventActionMine1()
            )
            .setChoice(
                new EventActionMine2()
            )
            .setChoice(
                new EventActionMine3()
            )
            .choose()
        );
        
        // The same EventActionMine1 class is reused with a strength potion requirement, so its
        // execute() takes one potion from the bag.
        addOption(
            new EventActionMine1()
            .setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH, 1))
            .setCheckItem(false)
        );
        
        addOption(new EventActionSearchLittle());
        
        base.create();
    }

    public override string txtEnter() { return TextManager.GetText("event_gennat_opt9"); }
    
    [System.Serializable]
    public class EventActionMine1 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_mine");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {

	        setEventVisited();
	        
	        // This guard lets the multi-choice copy, which sets no item here, skip consumption,
	        // while the potion copy consumes a quantity of 1.
	        if(itemRequired!=null && itemRequired.id!=ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(item,itemRequired.quantity);
			}
	        
	        // Two crafting items for the first mining outcome, versus one for the second. The text
	        // is set before execute() in both.
	        getHouse().actLoot.setLoot(new EventLootCraft().setNbItems(2));
	        getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt9_res1a");
	        getHouse().actLoot.execute();
        }
    }
    
    [System.Serializable]
    public class EventActionMine2 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_mine");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        getHouse().actLoot.setLoot(new EventLootCraft().setNbItems(1));
	        getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt9_res1b");
	        getHouse().actLoot.execute();
        }
    }
    
    [System.Serializable]
    public class EventActionMine3 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_mine");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // The third mining outcome grants nothing and just rebuilds the event screen with all
	        // choices.
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
	        uiConfig.addChoices();
	        uiConfig.txtDescription =  TextManager.GetText("event_gennat_opt9_res1c");
	        UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
}
