/*
 * Defines hidden-forest variants 2 to 5 and the abandoned-mine and old-castle ruins, which have
 * five variants each, together with the actions nested inside them. Each variant's create()
 * registers its options with addOption before it calls base.create(). An EventActionMultiChoice
 * wraps two or three actions, and choose() yields the one that becomes the option. Most execute()
 * methods mark the event visited and apply army or bag effects. They then either redraw a
 * UIEventConfig from the house's current options or give a loot set to the house's actLoot and run
 * it. The ruin bases pick a variant type by reflection, and some actions add options or enemy
 * groups to the house while the event is open.
 */
using UnityEngine;

[System.Serializable]
public class EventHiddenForest2 : EventHiddenForest
{

    /// <summary>
    /// Set only by EventActionWait. While it is true, beforeEnter replaces the opening options with
    /// merchant and negociate.
    /// </summary>
    public bool hasWait;

    /// <summary>
    /// Built once in create() but kept out of options until hasWait is true. It holds whichever
    /// negotiate action choose() returned, and both candidates require one UNIQUE_BOOKOFSELLER.
    /// </summary>
    public EventAction negociate;

    /// <summary>
    /// Trade action offered only after waiting. Its create() generates a random merchant.
    /// </summary>
    public EventAction merchant;

    public EventHiddenForest2()
        : base()
    {
    }

    /// <summary>
    /// Only the three opening actions go into options here. merchant and negociate are prepared now
    /// so that beforeEnter can add them later without rebuilding them.
    /// </summary>
    public override void create()
    {
        addOption(new EventActionRunaway());
        addOption(new EventActionScout());
        addOption(new EventActionWait());

        merchant = new EventActionMerchant();
        merchant.create();
        // Both negotiate candidates carry the same book requirement, so only their rewards differ:
        // two runes for EventActionNegociate1 or a four-leaf clover for EventActionNegociate2.
        negociate = new EventActionMultiChoice()
            .setChoice(new EventActionNegociate1().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER, 1)))
            .setChoice(new EventActionNegociate2().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER, 1)))
            .choose();
        negociate.create();

        // Turned off before base.create(), so the entry screen offers no leave choice until
        // beforeEnter turns it back on after waiting.
        actEnter.displayLeave = false;

        base.create();
    }

    /// <summary>
    /// Runs the base entry logic first and returns unchanged while hasWait is false.
    /// EventActionWait also calls this directly, so the option swap takes effect during the same
    /// visit.
    /// </summary>
    public override void beforeEnter()
    {

        base.beforeEnter();

        if (!hasWait)
        {
            return;
        }

        // Clearing first removes Runaway, Scout and Wait. It also prevents merchant and negociate
        // from being added a second time if beforeEnter runs again once hasWait is set.
        options.Clear();
        actEnter.displayLeave = true;

        addOption(merchant);
        addOption(negociate);
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_hiddenforest_opt2");
    }

    [System.Serializable]
    public class EventActionRunaway : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_runaway");
            elapseMinutes = WorldConfig.timeSearch;
        }

        /// <summary>
        /// Costs the whole group WorldConfig.loseHPGroupLessLess HP and redraws the event with the
        /// outcome text. No loot is given.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLessLess);
            UIEventConfig config = new UIEventConfig(getHouse());
            config.addChoices();
            config.txtDescription = TextManager.GetText("event_hiddenforest_opt2_res1a");
            UIGame.Instance.display(config);

        }
    }

    [System.Serializable]
    public class EventActionScout : EventAction
    {

        public override void init()
        {
            // requiredUnit ties this option to the Scout unit type. Its label reuses the runaway
            // text key.
            requiredUnit = BattleConfig.UnitType.Scout;
            name = TextManager.GetText("event_choice_runaway");
            elapseMinutes = WorldConfig.timeSearch;
        }

        /// <summary>
        /// Rewards the group with gainXPGroup50 and shows the scouting outcome text.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
            UIEventConfig config = new UIEventConfig(getHouse());
            config.addChoices();
            config.txtDescription = TextManager.GetText("event_hiddenforest_opt2_res1b");
            UIGame.Instance.display(config);

        }
    }

    [System.Serializable]
    public class EventActionWait : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_wait");
            elapseMinutes = WorldConfig.timeSearch;
        }

        /// <summary>
        /// Unlike the other actions here, it does not call setEventVisited. The cast assumes the
        /// house is an EventHiddenForest2, which holds because only that class adds this action.
        /// </summary>
        public override void execute()
        {

            ((EventHiddenForest2)getHouse()).hasWait = true;
            // hasWait must already be true when this call runs, or beforeEnter returns early and
            // the opening options stay in place.
            getHouse().beforeEnter();

            // The config is built after the option swap, so it reads the house with merchant and
            // negociate as its options.
            UIEventConfig config = new UIEventConfig(getHouse());
            config.addChoices();
            config.txtDescription = TextManager.GetText("event_hiddenforest_opt2_res2");
            UIGame.Instance.display(config);

        }
    }

    [System.Serializable]
    public class EventActionMerchant : EventActionTrade
    {

        /// <summary>
        /// base.create() runs first, then the merchant field is assigned a randomly chosen merchant
        /// that has been freshly generated.
        /// </summary>
        public override void create()
        {
            //select the merchant
            base.create();
            merchant = EventMerchant.getRandom().generate();
        }
    }

    [System.Serializable]
    public class EventActionNegociate1 : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_negotiate");
        }

        /// <summary>
        /// Replaces the house's loot with two runes, sets the custom loot text and runs actLoot.
        /// The loot screen stands in for a UIEventConfig here.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            getHouse().actLoot.setLoot(
               new EventLootRune().setNbItems(2)
            );
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_hiddenforest_opt2_res3a");
            getHouse().actLoot.execute();

        }
    }

    [System.Serializable]
    public class EventActionNegociate2 : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_negotiate");
        }

        /// <summary>
        /// Same flow as EventActionNegociate1, but the loot is a single UNIQUE_FOUR_LEAF_CLOVER.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            getHouse().actLoot.setLoot(
               new EventLootCustom().addItem(ItemLibrary.ITEM.UNIQUE_FOUR_LEAF_CLOVER)
            );
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_hiddenforest_opt2_res3b");
            getHouse().actLoot.execute();

        }
    }


}

[System.Serializable]
public class EventHiddenForest3 : EventHiddenForest
{
    public EventHiddenForest3()
        : base()
    {
    }

    /// <summary>
    /// Offers watching the deer, a hunt whose outcome choose() fixes among three actions, and a
    /// second hunt that is always EventActionHunt2 and requires a strength potion.
    /// </summary>
    public override void create()
    {
        addOption(new EventActionDeer());
        addOption(new EventActionMultiChoice()
            .setChoice(new EventActionHunt1())
            .setChoice(new EventActionHunt2())
            .setChoice(new EventActionHunt3())
            .choose());
        // The item check is switched off for this copy, but EventActionHunt2.execute still removes
        // the required POTION_STRENGTH from the bag when the hunt runs.
        addOption(new EventActionHunt2().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH, 1)));
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_hiddenforest_opt3");
    }

    [System.Serializable]
    public class EventActionDeer : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_deer_watch");
            elapseMinutes = WorldConfig.timeSearch;
        }

        /// <summary>
        /// Rewards the group with gainXPGroup100 and shows text only. No time cost beyond
        /// timeSearch and no loot.
        /// </summary>
        public override void execute()
        {

            setEventVisited();
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
            UIEventConfig config = new UIEventConfig(getHouse());
            config.addChoices();
            config.txtDescription = TextManager.GetText("event_hiddenforest_opt3_res1");
            UIGame.Instance.display(config);

        }
    }

    [System.Serializable]
    public class EventActionHunt1 : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_deer_hunt");
            elapseMinutes = WorldConfig.timeSearch;
        }

        /// <summary>
        /// This hunt outcome only shows its text and gives no reward or penalty.
        /// </summary>
        public override void execute()
        {

            setEventVisited();
            UIEventConfig config = new UIEventConfig(getHouse());
            config.addChoices();
            config.txtDescription = TextManager.GetText("event_hiddenforest_opt3_res2a");
            UIGame.Instance.display(config);

        }
    }

    [System.Serializable]
    public class EventActionHunt2 : EventAction
    {
       
        public override void init()
        {
            name = TextManager.GetText("event_choice_deer_hunt");
            elapseMinutes = WorldConfig.timeSearch;
        }

        /// <summary>
        /// One class serves both hunt slots. The copy inside the multi-choice has no item set
        /// through setItemRequired, while the potion copy has one POTION_STRENGTH.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            // Nothing is consumed when itemRequired is null or set to EMPTY. Otherwise
            // itemRequired.quantity is taken from the bag stack that matches its id, which is 1
            // for the potion copy.
            if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
            {
                Item potion = Bag.GetInventory().get(itemRequired.id);
                Bag.GetInventory().consume(potion, itemRequired.quantity);
            }
            // Replaces the house loot with FOOD_MEAT at quantity 2 before running actLoot.
            getHouse().actLoot.setLoot(
              new EventLootCustom()
                .addItem(ItemLibrary.ITEM.FOOD_MEAT)
                .setQt(2)
            );
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_hiddenforest_opt3_res2b");
            getHouse().actLoot.execute();

        }
    }

    [System.Serializable]
    public class EventActionHunt3 : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_deer_hunt");
            elapseMinutes = WorldConfig.timeSearch;
        }

        /// <summary>
        /// Builds the config, then attaches a wolves group with this action as its owner.
        /// addChoices(false) is called only after that group is attached. The win() override below
        /// handles the reward for a won fight.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            UIEventConfig config = new UIEventConfig(getHouse());
            getHouse().addUnitGroup(new UnitGroupWolves(), this);
            config.addChoices(false);
            config.txtDescription = TextManager.GetText("event_hiddenforest_opt3_res2c");
            UIGame.Instance.display(config);

        }

        /// <summary>
        /// Uses the enemy group's own success text. The EventLootBattle is scaled by the house's
        /// difficulty, which is read when the fight is won.
        /// </summary>
        public override void win()
        {
            getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
            getHouse().actLoot.setLoot(
                new EventLootBattle()
                .setDifficulty(getHouse().difficulty)
            );
            getHouse().actLoot.execute();
        }
    }

}

[System.Serializable]
public class EventHiddenForest4 : EventHiddenForest
{
    public EventHiddenForest4()
        : base()
    {
    }

    /// <summary>
    /// The branch check is a random pick between a chest outcome and an XP outcome. Search and rest
    /// are always offered.
    /// </summary>
    public override void create()
    {
        addOption(new EventActionMultiChoice()
            .setChoice(new EventActionBranche1())
            .setChoice(new EventActionBranche2())
            .choose()
        );
        addOption(new EventActionSearch());
        addOption(new EventActionRest());
        base.create();
    }
    
    public override string txtEnter()
    {
        return TextManager.GetText("event_hiddenforest_opt4");
    }

    [System.Serializable]
    public class EventActionBranche1 : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_checkbranche");
        }

        public override void execute()
        {

            setEventVisited();
            // Does not replace the loot. It flags the house's existing actLoot.loot as a chest
            // before running it, so it relies on actLoot.loot already being set.
            getHouse().actLoot.loot.setChest(true);
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_hiddenforest_opt4_res1a");
            getHouse().actLoot.execute();

        }
    }

    [System.Serializable]
    public class EventActionBranche2 : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_checkbranche");
        }

        /// <summary>
        /// Rewards the group with gainXPGroup100 and shows the alternative branch text.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
            UIEventConfig config = new UIEventConfig(getHouse());
            config.addChoices();
            config.txtDescription = TextManager.GetText("event_hiddenforest_opt4_res1b");
            UIGame.Instance.display(config);

        }
    }

}

[System.Serializable]
public class EventHiddenForest5 : EventHiddenForest
{
    public EventHiddenForest5()
        : base()
    {
    }

    /// <summary>
    /// Examining the skull is a random pick between booster loot and text only. Search and rest are
    /// always offered.
    /// </summary>
    public override void create()
    {
        addOption(new EventActionMultiChoice()
            .setChoice(new EventActionExamine1())
            .setChoice(new EventActionExamine2())
            .choose()
        );
        addOption(new EventActionSearch());
        addOption(new EventActionRest());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_hiddenforest_opt5");
    }

    [System.Serializable]
    public class EventActionExamine1 : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_lookatskull");
        }

        public override void execute()
        {

            setEventVisited();
            // Replaces the house loot with building loot that has setDropBooster(2) applied, then
            // runs actLoot with the custom text.
            getHouse().actLoot.setLoot(
                new EventLootBuilding().setDropBooster(2)
            );
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_hiddenforest_opt5_res1a");
            getHouse().actLoot.execute();

        }
    }

    [System.Serializable]
    public class EventActionExamine2 : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_lookatskull");
        }

        /// <summary>
        /// Shows the outcome text only and gives no reward.
        /// </summary>
        public override void execute()
        {

            setEventVisited();
            UIEventConfig config = new UIEventConfig(getHouse());
            config.addChoices();
            config.txtDescription = TextManager.GetText("event_hiddenforest_opt5_res1b");
            UIGame.Instance.display(config);

        }
    }

}

// ABANDONED MINE

[System.Serializable]
public class EventAbandonedMine : EventRuin
{

    /// <summary>
    /// Candidate variant types for choose(). It is static and excluded from serialization, so all
    /// instances share it and it is not saved with an event. Each listed type needs a parameterless
    /// constructor for Activator.CreateInstance.
    /// </summary>
    [System.NonSerialized, DoNotSerialize]
    static public System.Collections.Generic.List<System.Type> events = new System.Collections.Generic.List<System.Type> {
        typeof(EventAbandonedMine1),
        typeof(EventAbandonedMine2),
        typeof(EventAbandonedMine3),
        typeof(EventAbandonedMine4),
        typeof(EventAbandonedMine5),
    };

    /// <summary>
    /// Every mine variant chains to this constructor, so event id, building and title are shared.
    /// canHaveFight and canHaveQuest are switched off for all of them.
    /// </summary>
    public EventAbandonedMine()
        : base()
    {
        eventID = EventLibrary.EVT_ID.RUIN_MINE;
        building = EventLibrary.BUILDING.ABANDONED_MINE;
        title = TextManager.GetText("event_abandonedmine_title");

        canHaveFight = false;
        canHaveQuest = false;
    }

    /// <summary>
    /// An indexDebug value above -1 forces a variant; for example, 2 yields EventAbandonedMine3.
    /// Otherwise RandomConfig.Range(0, events.Count) supplies the index. Any index outside 0 to 4
    /// makes the list indexer throw. The returned instance has only run its constructors; create()
    /// is not called here.
    /// </summary>
    public override EventHouse choose()
    {
        int choice = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);
        EventHouse eventHouse = System.Activator.CreateInstance(events[choice]) as EventHouse;
        return eventHouse;
    }

    public override string txtIntro()
    {
        return TextManager.GetText("event_abandonedmine_intro");
    }

    /// <summary>
    /// Both the rain and night intros fall back to the virtual txtEnter(), so each variant shows
    /// its own entry text instead of a shared intro.
    /// </summary>
    public override string txtIntroRain()
    {
        return txtEnter();
    }

    public override string txtIntroNight()
    {
        return txtEnter();
    }
}

[System.Serializable]
public class EventAbandonedMine1 : EventAbandonedMine
{
    public EventAbandonedMine1()
        : base()
    {
    }

    public override void create()
    {
        addOption(new EventActionRest());
        addOption(new EventActionSearch());
        // The third option is a search whose loot is replaced by building-item loot and which
        // requires one UNIQUE_LANTERN.
        addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN, 1)));
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_abandonedmine_opt1");
    }
}

[System.Serializable]
public class EventAbandonedMine2 : EventAbandonedMine
{

    /// <summary>
    /// Holds the type of the unit picked by EventActionThrowTorchAgain. EventActionCut2 reads it,
    /// and Cut2 can only appear after ThrowTorchAgain has set this field and added it.
    /// </summary>
    public BattleConfig.UnitType type;

    public EventAbandonedMine2()
        : base()
    {
    }

    public override void create()
    {
        addOption(new EventActionThrowTorch());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_abandonedmine_opt2");
    }

    [System.Serializable]
    public class EventActionThrowTorch : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_throw_rock");
        }

        /// <summary>
        /// Offers a second throw only when the army has at least one unit besides the hero.
        /// ThrowTorchAgain depends on that, because it reads units[0].
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            //update textbox
            if (Army.GetInstance().getUnitsAvailableWithoutHero().Count > 0)
            {
                // Added to the house before the config is built, so the redrawn screen lists it.
                getHouse().addOption(new EventActionThrowTorchAgain());
            }
            UIEventConfig config = new UIEventConfig(getHouse());
            config.txtDescription = TextManager.GetText("event_abandonedmine_opt2_res1a");
            config.addChoices();
            UIGame.Instance.display(config);

        }
    }

    [System.Serializable]
    public class EventActionThrowTorchAgain : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_throw_rock_again");
        }

        /// <summary>
        /// Shuffles the non-hero units and takes the first, so the pick is random. For example, if
        /// units A, B and C shuffle to B, C, A, then B's type is stored and B's name fills the
        /// description. An empty list at this point would make units[0] throw.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            //update textbox
            System.Collections.Generic.List<Unit> units = Army.GetInstance().getUnitsAvailableWithoutHero();
            units.Shuffle();
            ((EventAbandonedMine2)getHouse()).type = units[0].type;
            // Adds a cut option whose outcome is fixed by choose() and an Assassin-only
            // alternative. Both are added before the config is built so that they appear in it.
            getHouse().addOption(new EventActionMultiChoice()
                .setChoice(new EventActionCut1())
                .setChoice(new EventActionCut2())
                .choose()
            );
            getHouse().addOption(new EventActionAssassin());
            UIEventConfig config = new UIEventConfig(getHouse());
            config.txtDescription = StringUtils.Format(TextManager.GetText("event_abandonedmine_opt2_res1b"), new object[] { units[0].getName() });
            config.addChoices(false);
            UIGame.Instance.display(config);

        }
    }

    [System.Serializable]
    public class EventActionCut1 : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_cut_tentacle");
        }

        /// <summary>
        /// Rewards the group with gainXPGroup50 and shows the safe outcome text.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            //update textbox
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
            UIEventConfig config = new UIEventConfig(getHouse());
            config.txtDescription = TextManager.GetText("event_abandonedmine_opt2_res2a");
            config.addChoices();
            UIGame.Instance.display(config);

        }

    }

    [System.Serializable]
    public class EventActionCut2 : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_cut_tentacle");
        }

        /// <summary>
        /// Both Army.GetInstance().getUnit calls look up the unit by the type stored on the house,
        /// which ThrowTorchAgain set.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            //update textbox
            Army.GetInstance().unitTakesDamages(((EventAbandonedMine2)getHouse()).type, Army.GetInstance().getUnit(((EventAbandonedMine2)getHouse()).type).lifeCurrent);
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup100);
            UIEventConfig config = new UIEventConfig(getHouse());
            // The unit's name is read after the damage is applied, so this relies on getUnit still
            // returning that unit.
            config.txtDescription = StringUtils.Format(TextManager.GetText("event_abandonedmine_opt2_res2b"), new object[] { Army.GetInstance().getUnit(((EventAbandonedMine2)getHouse()).type).getName() });
            config.addChoices();
            UIGame.Instance.display(config);

        }

    }

    [System.Serializable]
    public class EventActionAssassin : EventAction
    {
        /// <summary>
        /// requiredUnit ties this option to the Assassin unit type. It shares the cut-tentacle
        /// label with Cut1 and Cut2.
        /// </summary>
        public override void init()
        {
            requiredUnit = BattleConfig.UnitType.Assassin;
            name = TextManager.GetText("event_choice_cut_tentacle");
        }

        /// <summary>
        /// Rewards only the Assassin unit with gainXPUnit100, with no group XP and no damage.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            //update textbox
            Army.GetInstance().unitGainXP(BattleConfig.UnitType.Assassin, WorldConfig.gainXPUnit100);
            UIEventConfig config = new UIEventConfig(getHouse());
            config.txtDescription = TextManager.GetText("event_abandonedmine_opt2_res2c");
            config.addChoices();
            UIGame.Instance.display(config);

        }

    }

}

[System.Serializable]
public class EventAbandonedMine3 : EventAbandonedMine
{

    public EventAbandonedMine3()
        : base()
    {
    }

    public override void create()
    {
        addOption(new EventActionShareMeal());
        addOption(new EventActionEnjoyHospitality());
        base.create();
    }
    
    public override string txtEnter()
    {
        return TextManager.GetText("event_abandonedmine_opt3");
    }

    [System.Serializable]
    public class EventActionShareMeal : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_share_meal");
            elapseMinutes = WorldConfig.timeSearch;
        }

        /// <summary>
        /// Heals the group by WorldConfig.gainHPGroupLess and costs timeSearch minutes.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            //update textbox
            Army.GetInstance().groupGetHeal(WorldConfig.gainHPGroupLess);
            UIEventConfig config = new UIEventConfig(getHouse());
            config.txtDescription = TextManager.GetText("event_abandonedmine_opt3_res1");
            config.addChoices();
            UIGame.Instance.display(config);

        }
    }

    [System.Serializable]
    public class EventActionEnjoyHospitality : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_enjoy_hospitality");
        }

        /// <summary>
        /// Adds a rest option before the config is built, so the redrawn screen offers it next to
        /// the existing choices.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            //update textbox
            getHouse().addOption(new EventActionRest());
            UIEventConfig config = new UIEventConfig(getHouse());
            config.txtDescription = TextManager.GetText("event_abandonedmine_opt3_res2");
            config.addChoices();
            UIGame.Instance.display(config);

        }
    }

}

[System.Serializable]
public class EventAbandonedMine4 : EventAbandonedMine
{

    public EventAbandonedMine4()
        : base()
    {
    }

    public override void create()
    {
        addOption(new EventActionMultiChoice()
            .setChoice(new EventActionMine1())
            .setChoice(new EventActionMine2())
            .choose()
        );
        // A fixed mining option that requires one POTION_STRENGTH with the item check off.
        // EventActionMine1.execute removes that potion when it runs, so this copy always gives
        // gold.
        addOption(new EventActionMine1().setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_STRENGTH, 1)));
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_abandonedmine_opt4");
    }

    [System.Serializable]
    public class EventActionMine1 : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_mine");
            elapseMinutes = WorldConfig.timeSearch;
        }

        public override void execute()
        {
            setEventVisited();
            // Nothing is consumed when itemRequired is null or EMPTY, so the copy drawn by the
            // multi-choice mines for free. The potion copy consumes itemRequired.quantity from the
            // matching bag stack.
            if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
            {
                Item potion = Bag.GetInventory().get(itemRequired.id);
                Bag.GetInventory().consume(potion, itemRequired.quantity);
            }
            // Replaces the house loot with one CRAFT_GOLD entry before running actLoot.
            getHouse().actLoot.setLoot(
                new EventLootCustom()
                  .addItem(ItemLibrary.ITEM.CRAFT_GOLD)
            );
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_abandonedmine_opt4_res1a");
            getHouse().actLoot.execute();

        }
    }

    [System.Serializable]
    public class EventActionMine2 : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_mine");
            elapseMinutes = WorldConfig.timeSearch;
        }

        /// <summary>
        /// This is the failed mining outcome: the group loses WorldConfig.loseHPGroupLess HP and
        /// the outcome text is shown with no loot.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            //update textbox
            Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
            UIEventConfig config = new UIEventConfig(getHouse());
            config.txtDescription = TextManager.GetText("event_abandonedmine_opt4_res1b");

            config.addChoices();
            UIGame.Instance.display(config);

        }
    }

}

[System.Serializable]
public class EventAbandonedMine5 : EventAbandonedMine
{

    public EventAbandonedMine5()
        : base()
    {
    }

    public override void create()
    {
        // A barbarian fight and a trade with a random merchant are both always offered.
        addOption(new EventActionFight1());
        addOption(new EventActionMerchant());
        base.create();
    }
    
    public override string txtEnter()
    {
        return TextManager.GetText("event_abandonedmine_opt5");
    }

    [System.Serializable]
    public class EventActionFight1 : EventActionFight
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_fight");
            isBattle = true;
        }

        /// <summary>
        /// The enemy group and the house's actFight are both assigned before base.execute(), so the
        /// inherited fight logic sees barbarians and this action.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            getHouse().battleUnitGroup = new UnitGroupBarbarian();
            getHouse().actFight = this;
            base.execute();
        }

        /// <summary>
        /// Override for a won fight. It uses the barbarians' success text and EventLootBattle loot
        /// scaled by the house's difficulty.
        /// </summary>
        public override void endFightWin()
        {
            getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
            getHouse().actLoot.setLoot(
                    new EventLootBattle().setDifficulty(getHouse().difficulty)
                );
            getHouse().actLoot.execute();
        }
    }

    [System.Serializable]
    public class EventActionMerchant : EventActionTrade
    {

        /// <summary>
        /// base.create() runs first, then the merchant field is assigned a randomly chosen, freshly
        /// generated merchant.
        /// </summary>
        public override void create()
        {
            base.create();
            merchant = EventMerchant.getRandom().generate();
        }
    }
}

// OLD CASTLE

[System.Serializable]
public class EventOldCastle : EventRuin
{

    /// <summary>
    /// Candidate castle variant types, static and excluded from serialization. Each needs a
    /// parameterless constructor for Activator.CreateInstance in choose().
    /// </summary>
    [System.NonSerialized, DoNotSerialize]
    static public System.Collections.Generic.List<System.Type> events = new System.Collections.Generic.List<System.Type> {
        typeof(EventOldCastle1),
        typeof(EventOldCastle2),
        typeof(EventOldCastle3),
        typeof(EventOldCastle4),
        typeof(EventOldCastle5),
    };

    /// <summary>
    /// Shared by all five castle variants. Besides id, building and title, it sets the
    /// castle-interior tileset for any battle fought here.
    /// </summary>
    public EventOldCastle()
        : base()
    {
        eventID = EventLibrary.EVT_ID.RUIN_OLDCASTLE;
        building = EventLibrary.BUILDING.OLD_CASTLE;
        title = TextManager.GetText("event_destroyedcastle_title");

        canHaveFight = false;
        canHaveQuest = false;
        battleTileset = TilesetLibrary.TILESET.CASTLE_INTERIOR;
    }

    /// <summary>
    /// Works the same way as the mine's choose(). A non-negative indexDebug forces the variant,
    /// otherwise a random index from 0 to 4 is used, and the instance comes back without create()
    /// having run.
    /// </summary>
    public override EventHouse choose()
    {
        int choice = indexDebug > -1 ? indexDebug : RandomConfig.Range(0, events.Count);
        EventHouse eventHouse = System.Activator.CreateInstance(events[choice]) as EventHouse;
        return eventHouse;
    }

    public override string txtIntro()
    {
        return TextManager.GetText("event_destcastle_intro");
    }

    /// <summary>
    /// Rain and night intros reuse the variant's own txtEnter() text.
    /// </summary>
    public override string txtIntroRain()
    {
        return txtEnter();
    }

    public override string txtIntroNight()
    {
        return txtEnter();
    }
}

[System.Serializable]
public class EventOldCastle1 : EventOldCastle
{
    public EventOldCastle1()
        : base()
    {
    }

    /// <summary>
    /// Difficulty is set to EASY before base.create(). The EventLootBattle created after a won
    /// fight reads getHouse().difficulty, so the reward follows this value.
    /// </summary>
    public override void create()
    {
        difficulty = HexaEvent.DIFFICULTY.EASY;
        addOption(new EventActionMultiChoice()
            .setChoice(new EventActionAttack1())
            .setChoice(new EventActionAttack2())
            .choose()
        );
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_destcastle_opt1");
    }

    [System.Serializable]
    public class EventActionAttack1 : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_attack_looters");
        }

        /// <summary>
        /// The looters flee without a fight: the group gains gainXPGroup50 and a rest option is
        /// added before the screen is redrawn.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            //update textbox
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
            getHouse().addOption(new EventActionRest());
            UIEventConfig config = new UIEventConfig(getHouse());
            config.addChoices();
            config.txtDescription = TextManager.GetText("event_destcastle_opt1_res1");
            UIGame.Instance.display(config);

        }
    }

    [System.Serializable]
    public class EventActionAttack2 : EventActionFight
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_attack_looters");
            isBattle = true;
        }

        /// <summary>
        /// Sets bandits as the enemy group and registers this action as actFight before
        /// base.execute() starts the fight.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            getHouse().battleUnitGroup = new UnitGroupBandits();
            getHouse().actFight = this;
            base.execute();
        }

        /// <summary>
        /// Rewards a won fight with the bandits' success text and battle loot at the house's EASY
        /// difficulty.
        /// </summary>
        public override void endFightWin()
        {
            getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
            getHouse().actLoot.setLoot(
                    new EventLootBattle().setDifficulty(getHouse().difficulty)
                );
            getHouse().actLoot.execute();
        }
    }
}

[System.Serializable]
public class EventOldCastle2 : EventOldCastle
{
    public EventOldCastle2()
        : base()
    {
    }

    /// <summary>
    /// Makes two independent random picks: a plain search against a looting that triggers bandits,
    /// and a plain rest against a rest that also triggers bandits. Either ambush pays battle loot
    /// at EASY difficulty.
    /// </summary>
    public override void create()
    {
        difficulty = HexaEvent.DIFFICULTY.EASY;
        addOption(new EventActionMultiChoice()
            .setChoice(new EventActionSearch())
            .setChoice(new EventActionLoot1())
            .choose()
        );
        addOption(new EventActionMultiChoice()
            .setChoice(new EventActionRest())
            .setChoice(new EventActionRest1())
            .choose()
        );
        base.create();
    }
    
    public override string txtEnter()
    {
        return TextManager.GetText("event_destcastle_opt2");
    }

    [System.Serializable]
    public class EventActionLoot1 : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_loot");
            elapseMinutes = WorldConfig.timeSearch;
        }

        /// <summary>
        /// Attaches a bandit group with this action as its owner after the config is created.
        /// addChoices(false) is called only after that group is attached.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            UIEventConfig config = new UIEventConfig(getHouse());
            getHouse().addUnitGroup(new UnitGroupBandits(), this);
            config.addChoices(false);
            config.txtDescription = TextManager.GetText("event_destcastle_opt2_res1");
            UIGame.Instance.display(config);


        }

        /// <summary>
        /// Rewards a won ambush with the bandits' success text and battle loot scaled by the
        /// house's difficulty.
        /// </summary>
        public override void win()
        {
            getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
            getHouse().actLoot.setLoot(
                new EventLootBattle()
                .setDifficulty(getHouse().difficulty)
            );
            getHouse().actLoot.execute();
        }
    }

    [System.Serializable]
    public class EventActionRest1 : EventAction
    {

        public override void init()
        {
            name = TextManager.GetText("event_choice_rest");
            // Costs WorldConfig.restTime like a rest, but its execute attaches a bandit group in
            // the same way as EventActionLoot1.
            elapseMinutes = WorldConfig.restTime;
        }

        public override void execute()
        {
            setEventVisited();
            UIEventConfig config = new UIEventConfig(getHouse());
            getHouse().addUnitGroup(new UnitGroupBandits(), this);
            config.addChoices(false);
            config.txtDescription = TextManager.GetText("event_destcastle_opt2_res2");
            UIGame.Instance.display(config);

        }

        /// <summary>
        /// Same reward path as EventActionLoot1.win.
        /// </summary>
        public override void win()
        {
            getHouse().actLoot.txtLootCustom = getHouse().battleUnitGroup.txtBattleSuccess();
            getHouse().actLoot.setLoot(
                new EventLootBattle()
                .setDifficulty(getHouse().difficulty)
            );
            getHouse().actLoot.execute();
        }
    }

}

[System.Serializable]
public class EventOldCastle3 : EventOldCastle
{

    public EventOldCastle3()
        : base()
    {
    }

    /// <summary>
    /// Help requires one POTION_HEAL, has setReward(null) and skips the item check. With
    /// displayLeave off, no leave choice is shown on entry, so only the three options are offered.
    /// </summary>
    public override void create()
    {
        addOption(new EventActionHelp().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_HEAL, 1)).setReward(null).setCheckItem(false));
        addOption(new EventActionAchieve());
        addOption(new EventActionMultiChoice()
            .setChoice(new EventActionAbandon1())
            .setChoice(new EventActionAbandon2())
            .choose()
        );
        actEnter.displayLeave = false;
        base.create();
    }
    
    public override string txtEnter()
    {
        return TextManager.GetText("event_destcastle_opt3");
    }

    [System.Serializable]
    public class EventActionHelp : EventActionExchange
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_help");
        }

        /// <summary>
        /// The inherited exchange step runs before the event is marked visited. Its result is then
        /// replaced by a loot screen of three runes with the help text.
        /// </summary>
        public override void execute()
        {
            base.execute();
            setEventVisited();
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_destcastle_opt3_res1");
            getHouse().actLoot.setLoot(
              new EventLootRune().setNbItems(3)
            );
            getHouse().actLoot.execute();

        }
    }

    [System.Serializable]
    public class EventActionAchieve : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_achieve");
        }

        /// <summary>
        /// Rewards the group with gainXPGroup50 and redraws the event with the outcome text.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            //update textbox
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
            UIEventConfig config = new UIEventConfig(getHouse());
            config.addChoices();
            config.txtDescription = TextManager.GetText("event_destcastle_opt3_res2");
            UIGame.Instance.display(config);
        }

    }

    [System.Serializable]
    public class EventActionAbandon1 : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_abandon");
        }

        /// <summary>
        /// One of the two abandon outcomes: the group gains gainXPGroup50 and then loots gold with
        /// setNbItems(2).
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            Army.GetInstance().groupGainsXP(WorldConfig.gainXPGroup50);
            getHouse().actLoot.txtLootCustom = TextManager.GetText("event_destcastle_opt3_res3");
            getHouse().actLoot.setLoot(
                  new EventLootGold().setNbItems(2)
                );
            getHouse().actLoot.execute();
        }

    }

    [System.Serializable]
    public class EventActionAbandon2 : EventAction
    {
        public override void init()
        {
            name = TextManager.GetText("event_choice_abandon");
        }

        /// <summary>
        /// The other abandon outcome only marks the event visited and calls cancel() on the house,
        /// with no reward or text.
        /// </summary>
        public override void execute()
        {
            setEventVisited();
            getHouse().cancel();
        }

    }

}
