/// <summary>
/// Defines a nature event with four options: an examination that gives group XP, an archer-only
/// examination that raises archer strength, a search that starts a fight with a guard group, and a
/// shovel-gated building-loot search. create() adds them in that order and then calls
/// base.create(). Outcomes without a fight mark the event visited and redisplay the event with all
/// choices, while the guard search leaves its loot to win().
/// </summary>
[System.Serializable]
public class EventNatureGeneric5 : EventNatureGeneric {

    public override void create()
    {
        addOption(new EventActionWatch());
        addOption(new EventActionArcher());
        addOption(new EventActionSearch1());
        addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_SHOVEL,1)));
        
        base.create();
    }

    public override string txtEnter() { return TextManager.GetText("event_gennat_opt5"); }
    
    [System.Serializable]
    public class EventActionWatch : EventAction {
        public override void init()
        {
            name = TextManager.GetText("event_choice_examinate");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        // The whole group gains gainXPGroup100 XP; the screen is then rebuilt with all
	        // choices.
	        Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
		    uiConfig.addChoices();
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt5_res1a");
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
    }
    
    [System.Serializable]
    public class EventActionArcher : EventAction {
        public override void init()
        {
            // Restricting this option to Archer matches the unit type that gains
            // WorldConfig.gainStrenght in execute().
            requiredUnit = BattleConfig.UnitType.Archer;
            name = TextManager.GetText("event_choice_examinate");
            elapseMinutes = WorldConfig.timeSearch;
        }
        public override void execute()
        {
	        setEventVisited();
	        
	        Army.GetInstance().unitGainStrength(BattleConfig.UnitType.Archer,WorldConfig.gainStrenght);
	        UIEventConfig uiConfig = new UIEventConfig((HexaEvent)getHouse());
		    uiConfig.addChoices();
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt5_res1b");
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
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
	        
	        // Registers a guard group with this action. The addChoices(false) call that follows
	        // matches the other battle outcomes.
	        getHouse().addUnitGroup(new UnitGroupGuard(), this);

		    uiConfig.addChoices(false);
		    uiConfig.txtDescription = TextManager.GetText("event_gennat_opt5_res2");
		    UnitySingletonPersistent<UIGame>.Instance.display(uiConfig);
        }
        
        /// <summary>
        /// Battle loot scales with the house's difficulty and uses the unit group's success text.
        /// Both are set before actLoot.execute().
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
