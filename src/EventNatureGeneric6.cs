/// <summary>
/// Defines a nature event about healing, offered through a scout option, a potion-based heal option
/// and a plain search. The heal option draws on two EventActionExchange subclasses, each set to
/// need one heal potion, with a null reward and setCheckItem(false). Both exchange actions call
/// base.execute() before their own steps. The first then grants group XP and redisplays the event.
/// The second reuses the loot actLoot already holds, turns its chest flag off and runs it with its
/// own text.
/// </summary>
[System.Serializable]
public class EventNatureGeneric6 : EventNatureGeneric {

    public override void create()
    {
        // A multi-choice built from only one scout action.
        addOption(
            new EventActionMultiChoice()
            .setChoice(
                new EventActionScout1()
            )
            .choose()
        );
        
        // Both heal variants are configured identically, so they differ only in what their
        // execute() does after base.execute().
        addOption(
            new EventActionMultiChoice()
            .setChoice(
                new EventActionHeal1()
                .setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_HEAL, 1))
                .setReward(null)
                .setCheckItem(false)
            )
            .setChoice(
                new EventActionHeal2()
                .setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_HEAL, 1))
                .setReward(null)
                .setCheckItem(false)
            )
            .choose()
        );
        
        addOption(new EventActionSearch());
        
        base.create();
    }

    public override string txtEnter() { return TextManager.GetText("event_gennat_opt6"); }
    
    [System.Serializable]
    public class EventActionScout1 : EventAction {
        public override void init()
        {
            // Requires a Scout but grants group XP rather than unit XP in execute().
            requiredUnit = BattleConfig.UnitType.Scout;
            name = TextManager.GetText("event_choice_heal");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
		    uiConfig.addChoices();
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt6_res1a");
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
    
    [System.Serializable]
    public class EventActionScout2 : EventAction {
        public override void init()
        {
            requiredUnit = BattleConfig.UnitType.Scout;
            name = TextManager.GetText("event_choice_heal");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        Army.GetInstance().unitGainXP(requiredUnit,WorldConfig.gainXPUnit50);
	        
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
		    uiConfig.addChoices();
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt6_res1b");
		    
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
    
    [System.Serializable]
    public class EventActionHeal1 : EventActionExchange {
        public override void init()
        {
            name = TextManager.GetText("event_choice_heal");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        // The exchange base runs first; the visited flag and the XP grant come after it.
	        base.execute();
	        
	        setEventVisited();

	        Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
		    uiConfig.addChoices();
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt6_res1c");
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
    
    [System.Serializable]
    public class EventActionHeal2 : EventActionExchange {
        public override void init()
        {
            name = TextManager.GetText("event_choice_heal");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        base.execute();
	        
	        setEventVisited();

			// There is no setLoot call here: setChest(false) acts on whatever loot actLoot holds
			// once base.execute() returns. The text is set before execute() runs that loot.
			getHouse().actLoot.loot.setChest(false);
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt6_res1d");
			getHouse().actLoot.execute();
        }
    }
}
