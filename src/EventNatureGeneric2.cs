/// <summary>
/// Defines a nature event around tracking in which most outcomes end in a fight. create() adds a
/// choice between two scout tracking actions, a bear search and a shovel-gated building-loot
/// search, then calls base.create(). Battle outcomes register a unit group, redisplay the event
/// with addChoices(false), and pay out in win(). There, win() builds an EventLootBattle at the
/// house's difficulty and runs the shared actLoot with the group's success text. The first scout
/// outcome instead adds a plain search to the house and gives the scout XP.
/// </summary>
[System.Serializable]
public class EventNatureGeneric2 : EventNatureGeneric {

    public override void create()
    {
        // Both scout actions require a Scout unit and share one label, so the option looks the
        // same whichever one choose() returns.
        addOption(
            new EventActionMultiChoice()
            .setChoice(
                new EventActionScout1()
            )
            .setChoice(
                new EventActionScout2()
            )
            .choose()
        );
        
        // Resolves to the nested EventActionSearch1 below, which starts a bear fight, not to the
        // same-named classes nested in other events.
        addOption(new EventActionSearch1());
        // A search that uses building loot and is tied to one unique shovel.
        addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_SHOVEL,1)));
        
        base.create();
    }

    public override string txtEnter() { return TextManager.GetText("event_gennat_opt2"); }
    
    [System.Serializable]
    public class EventActionRest1 : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_rest");
            elapseMinutes = WorldConfig.restTime;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
	        
	        getHouse().addUnitGroup(new UnitGroupWolves(), this);

		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt2_res1");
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
    
    [System.Serializable]
    public class EventActionScout1 : EventAction {
        public override void init()
        {
            requiredUnit = BattleConfig.UnitType.Scout;
            name = TextManager.GetText("event_choice_tracking");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // Adds a plain search option to the house before the screen is rebuilt and before XP
	        // is granted.
	        getHouse().addOption(new EventActionSearch());
        
	        // This outcome grants the larger gainXPUnit100. The fighting variant grants
	        // gainXPUnit50, and only in win().
	        Army.GetInstance().unitGainXP(BattleConfig.UnitType.Scout,WorldConfig.gainXPUnit100);
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt2_res2a");
		    uiConfig.addChoices();
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
    
    [System.Serializable]
    public class EventActionScout2 : EventAction {
        public override void init()
        {
            requiredUnit = BattleConfig.UnitType.Scout;
            name = TextManager.GetText("event_choice_tracking");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
	        
	        // A wolf group; the reward waits for win().
	        getHouse().addUnitGroup(new UnitGroupWolves(), this);

		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt2_res2b");
		    uiConfig.addChoices(false);
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
        
        public override void win()
		{
			setEventVisited();
			
			// The scout's XP is granted before the loot. Both the text and the difficulty are set
			// before execute() runs the loot.
			Army.GetInstance().unitGainXP(requiredUnit,WorldConfig.gainXPUnit50);
			
			EventLootBattle lootBattle = new EventLootBattle();
			
			getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
			lootBattle.setDifficulty(getHouse().difficulty);
			getHouse().actLoot.setLoot(lootBattle);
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
	        
	        // A bear group, paid out through the same battle-loot path in win().
	        getHouse().addUnitGroup(new UnitGroupBearEvent(), this);

		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt2_res3");
		    uiConfig.addChoices(false);
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
        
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
