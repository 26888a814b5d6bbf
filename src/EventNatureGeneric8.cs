/// <summary>
/// Defines a nature search event about carving. create() adds a choice between two carving actions,
/// a plain search, a shovel-gated building-loot search and fishing, then calls base.create(). Both
/// carving actions mark the event visited and run the house's shared actLoot with a custom text.
/// The first uses the nested EventLootSpecial, whose generateItem() lists meat and cloth, and the
/// second uses a custom loot of cloth.
/// </summary>
[System.Serializable]
public class EventNatureGeneric8 : EventNatureSearch {

    public override void create()
    {
        addOption(
            new EventActionMultiChoice()
            .setChoice(
                new EventActionCarving1()
            )
            .setChoice(
                new EventActionCarving2()
            )
            .choose()
        );
        
        // This is the plain EventActionSearch, not the nested EventActionSearch1 further down,
        // which adds a wolf group.
        addOption(new EventActionSearch());
        addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_SHOVEL,1)));
        addOption(new EventActionFish());
        
        base.create();
    }

    public override string txtEnter() { return TextManager.GetText("event_gennat_opt8"); }
    
    [System.Serializable]
    public class EventActionCarving1 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_carving");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // Pairs the nested special loot with setQt(1), then sets the text before actLoot runs.
	        getHouse().actLoot.setLoot(new EventLootSpecial().setQt(1));
	        getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt8_res1a");
	        getHouse().actLoot.execute();
        }
    }
    
    /// <summary>
    /// A loot type whose generateItem() adds two entries to itemIDs, FOOD_MEAT and then
    /// CRAFT_CLOTH.
    /// </summary>
    [System.Serializable]
    public class EventLootSpecial : EventLoot {
		public override void generateItem(){
			itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MEAT));
			itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_CLOTH));
		}
	}
    
    [System.Serializable]
    public class EventActionCarving2 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_carving");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // Cloth only, with a quantity of 1, compared with the meat-and-cloth list of the first
	        // carving.
	        getHouse().actLoot.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.CRAFT_CLOTH).setQt(1));
	        getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt8_res1b");
	        getHouse().actLoot.execute();
        }
    }
    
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
	        
	        getHouse().addUnitGroup(new UnitGroupWolves(), this);

		    uiConfig.addChoices(false);
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt8_res2");
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
        
        /// <summary>
        /// Same battle payout as the other events: an EventLootBattle scaled by the house's
        /// difficulty, plus the unit group's success text.
        /// </summary>
        public override void win()
		{
			setEventVisited();
			
			EventLootBattle lootBattle = new EventLootBattle();
			
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
			lootBattle.setDifficulty(getHouse().difficulty);
			getHouse().actLoot.setLoot(lootBattle);
			getHouse().actLoot.execute();
		}
    }
}
