/*
 * Builds a guarded military encounter offering to join a party, to bluff with a book, or to
 * search, with a guard group attached after those options. The party heals the whole group, and
 * the bluff only shows its outcome. Winning against the guards drops every remaining option, marks
 * the entry as visited and awards difficulty-scaled battle loot.
 */
using System;
using UnityEngine;

[Serializable]
public class EventMilitaryGeneric17 : EventMilitaryGeneric
{
    public EventMilitaryGeneric17() : base()
    {
    }

    public override void create()
    {
        this.addOption(new EventActionParty());
        // The bluff is configured with the unique bluff book as its required item and item
        // checking off.
        this.addOption((new EventActionBluffSpecial()).setCheckItem(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF, 1)));
        this.addOption(new EventActionSearch());
        this.addUnitGroup(new UnitGroupGuard(), null, false);
        base.create();
    }

    public override void endFightWin()
    {
        // Clearing options first removes the party, bluff and search choices once the guards are
        // beaten. The entry action is then marked visited before the loot opens.
        this.options.Clear();
        this.actEnter.setEventVisited();
        this.actLoot.txtLootCustom = this.battleUnitGroup.txtBattleSuccess();
        this.actLoot.setLoot(new EventLootBattle().setDifficulty(this.difficulty));
        this.actLoot.execute();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genmil_opt17");
    }

    [Serializable]
    public class EventActionParty : EventAction
    {
        public EventActionParty() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_participate_party");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        public override void execute()
        {
            this.setEventVisited();
            // Healing covers the whole group with the gainHPGroupLess amount.
            Army.GetInstance().groupGetHeal(WorldConfig.gainHPGroupLess);
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt17_res1");
            choice.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }
    }

    [Serializable]
    public class EventActionBluffSpecial : EventAction
    {
        public EventActionBluffSpecial() : base()
        {
        }

        public override void init()
        {
            this.name = TextManager.GetText("event_choice_bluff");
            this.elapseMinutes = WorldConfig.timeSearch;
        }

        public override void execute()
        {
            this.setEventVisited();
            UIEventConfig choice = new UIEventConfig(this.getHouse());
            choice.txtDescription = TextManager.GetText("event_genmil_opt17_res2");
            choice.addChoices();
            UnitySingletonPersistent<UIGame>.Instance.display(choice);
        }
    }
}
