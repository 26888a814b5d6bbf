/// <summary>
/// Defines a nature event about digging. create() adds a dig taken from a multi-choice, a dig tied
/// to a strength potion, a small search and an alchemist option, then calls base.create(). The
/// first dig action consumes its required item when one is set, then grants a gold crafting item
/// through the shared actLoot. The second dig only redisplays the event. The alchemist action needs
/// that unit type, gives it XP and damages the group.
/// </summary>
[System.Serializable]
public class EventNatureGeneric12 : EventNatureGeneric {

    public override void create()
    {
        addOption(
            new EventActionMultiChoice()
            .setChoice(
                new EventActionDig1()
            )
            .setChoice(
                new EventActionDig2()
            )
            .choose()
        );
        
        // The same EventActionDig1 class is reused as a separate option, with one strength potion
        // as its required item, so its execute() consumes that potion.
        addOption(
            new EventActionDig1()
            .setCheckItem(false)
            .setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH, 1))
        );
        
        addOption(new EventActionSearchLittle());
        
        addOption(new EventActionAlchemist());
        
        base.create();
    }

    public override string txtEnter() { return TextManager.GetText("event_gennat_opt12"); }
    
    [System.Serializable]
    public class EventActionDig1 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_dig");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // Consumption happens only when itemRequired is non-null and its id is not EMPTY. This
	        // lets one class serve both the plain dig and the potion dig; for the potion copy, a
	        // quantity of 1 is taken from the bag.
	        if(itemRequired!=null && itemRequired.id!=ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(item,itemRequired.quantity);
			}
	        
	        // A custom loot holding CRAFT_GOLD, with the dig's own text set before actLoot runs.
	        getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.CRAFT_GOLD));
	        getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt12_res1a");
	        getHouse().actLoot.execute();
        }
    }
    
    [System.Serializable]
    public class EventActionDig2 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_dig");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
	        uiConfig.addChoices();
	        uiConfig.txtDescription = TextManager.GetText("event_gennat_opt12_res1b");
	        UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
    [System.Serializable]
    public class EventActionAlchemist : EventAction {
        public override void init()
        {
            requiredUnit = BattleConfig.UnitType.Alchimiste;
            name = TextManager.GetText("event_choice_dig");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // XP goes to the unit type stored in requiredUnit during init(). The whole group then
	        // takes WorldConfig.loseHPGroupLess damage, so this outcome pairs a gain with a cost.
	        Army.GetInstance().unitGainXP(requiredUnit,WorldConfig.gainXPUnit50);
	        
	        Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
	        
            UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
	        uiConfig.addChoices();
	        uiConfig.txtDescription = TextManager.GetText("event_gennat_opt12_res1c");
	        UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
}
