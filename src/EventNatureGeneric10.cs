/// <summary>
/// Defines a nature event that offers a mushroom harvest and a small search, added in that order
/// before base.create() runs. The harvest marks the event visited, then runs the house's shared
/// actLoot with three mushroom items and its own text.
/// </summary>
[System.Serializable]
public class EventNatureGeneric10 : EventNatureGeneric {

    public override void create()
    {
        addOption(new EventActionSearchSpecial());
        
        addOption(new EventActionSearchLittle());
        
        base.create();
    }

    public override string txtEnter() { return TextManager.GetText("event_gennat_opt10"); }
    
    [System.Serializable]
    public class EventActionSearchSpecial : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_harvest");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // setNbItems(3) sets the mushroom loot to three items. The loot and its text are both
	        // set before execute() is called.
	        getHouse().actLoot.setLoot(new EventLootMushroom().setNbItems(3));
	        getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt10_res1");
	        getHouse().actLoot.execute();
        }
    }
    
    [System.Serializable]
    public class EventActionRest1 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_rest");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // Heals the group by 2 through groupGetHeal before the event screen is rebuilt with
	        // all choices.
	        Army.GetInstance().groupGetHeal(2);
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
		    uiConfig.addChoices();
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt10_res2");
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
}
