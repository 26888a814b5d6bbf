/// <summary>
/// Defines a nature event with a search, a mage-only search, a shovel-gated building-loot search
/// and fishing, added before base.create(). The plain search only redisplays the event with its
/// text, while the mage search first gives the Mage unit type gainXPUnit100 XP. Both mark the event
/// visited before anything else.
/// </summary>
[System.Serializable]
public class EventNatureGeneric7 : EventNatureGeneric {

    public override void create()
    {
        addOption(new EventActionSearch1());
        addOption(new EventActionMage());
        // This shovel search also calls setCheckItem(false) after setting the required shovel,
        // which the shovel searches in the other events do not.
        addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_SHOVEL,1)).setCheckItem(false));
        addOption(new EventActionFish());
        
        base.create();
    }

    public override string txtEnter() { return TextManager.GetText("event_gennat_opt7"); }
    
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
	        uiConfig.addChoices();
	        uiConfig.txtDescription = TextManager.GetText("event_gennat_opt7_res1a");
	        UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
    
    [System.Serializable]
    public class EventActionMage : EventAction {
        public override void init()
        {
            // The option needs a Mage, the same unit type that receives XP in execute().
            requiredUnit = BattleConfig.UnitType.Mage;
            name = TextManager.GetText("event_choice_search");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        Army.GetInstance().unitGainXP(BattleConfig.UnitType.Mage,WorldConfig.gainXPUnit100);
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
		    uiConfig.addChoices();
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt7_res1b");
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }

    }
}
