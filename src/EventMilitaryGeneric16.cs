/*
 * Builds a four-option encounter answered with yes, yes, maybe or no. The first yes is an exchange
 * that takes one piece of meat for a three-gold reward, with its outcome text supplied through
 * txtReward; the second yes costs the whole group health. Maybe starts a guard fight whose win
 * awards difficulty-scaled battle loot, and no only shows its result.
 */
using System;
using UnityEngine;

[Serializable]
public class EventMilitaryGeneric16 : EventMilitaryGeneric
{
    public EventMilitaryGeneric16() : base()
    {
    }

    public override void create()
    {
        // The reward is built once: a custom loot holding gold at quantity 3. It is attached only
        // to EventActionYes1.
        EventLoot loot = new EventLootCustom().addItem(ItemLibrary.ITEM.GOLD).setQt(3);
        // One piece of meat, set as itemRequired, is what this exchange asks for in return for the
        // three gold above.
        this.addOption((new EventActionYes1()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.FOOD_MEAT, 1)).setReward(loot));
        this.addOption(new EventActionYes2());
        this.addOption(new EventActionMaybe());
        this.addOption(new EventActionNo());
        // The leave choice is switched off on entry, as in EventMilitaryGeneric14.
        this.actEnter.displayLeave = false;
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genmil_opt16");
    }


    [Serializable]
    public class EventActionYes1 : EventActionExchange
    {
        public EventActionYes1() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_yes");
        }

        /// <summary>
        /// This class has no execute override, so the inherited exchange runs the trade; this text
        /// supplies its outcome description.
        /// </summary>
        public override string txtReward()
        {
            return TextManager.GetText("event_genmil_opt16_res1a");
        }
    }

    [Serializable]
    public class EventActionYes2 : EventAction
    {
        public EventActionYes2() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_yes");
        }

        public override void execute()
        {
            this.setEventVisited();
            // Damage hits the whole group through groupTakesDamages rather than one chosen unit.
            Army.GetInstance().groupTakesDamages(WorldConfig.loseHPGroupLess);
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt16_res1b");
            choice.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }
    }


    [Serializable]
    public class EventActionMaybe : EventAction
    {
        public EventActionMaybe() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_maybe");
        }

        public override void execute()
        {
            this.setEventVisited();
            // The guard group is attached with this action as its owner, so the win override below
            // handles the victory.
            this.getHouse().addUnitGroup(new UnitGroupGuard(), this);
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt16_res2");
            choice.addChoices(false);
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }

        public override void win()
        {
            // win calls setEventVisited itself before opening battle loot scaled by the house
            // difficulty, under the group's success text.
            this.setEventVisited();
            this.getHouse().actLoot.txtLootCustom = this.getHouse().battleUnitGroup.txtBattleSuccess();
            this.getHouse().actLoot.setLoot(new EventLootBattle().setDifficulty(this.getHouse().difficulty));
            this.getHouse().actLoot.execute();
        }
    }


    [Serializable]
    public class EventActionNo : EventAction
    {
        public EventActionNo() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_no");
        }

        public override void execute()
        {
            // No side effect beyond marking the event visited and showing the refusal text.
            this.setEventVisited();
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt16_res3");
            choice.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }
    }
}
