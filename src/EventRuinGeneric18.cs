/*
 * Builds a ruin encounter around a cash box: a take option resolved by EventActionMultiChoice to
 * either opening the house's loot as a chest or a text-only result, the chest outcome again paid
 * for with the POTION_PA item, an archer option, and a small search.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGeneric18 : EventRuinGeneric
{
    public override void create()
    {
		addOption(
			new EventActionMultiChoice().
				setChoice(new EventRuinGeneric18.EventActionCashBox1()).
				setChoice(new EventRuinGeneric18.EventActionCashBox2()).
				choose());
		addOption(new EventRuinGeneric18.EventActionCashBox1().setCheckItem(false).
			setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_PA)));
		addOption(new EventRuinGeneric18.EventActionArcher());
		addOption(new EventActionSearchLittle());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genruin_opt18");
    }
	
	[Serializable]
	public class EventActionCashBox1 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_take_cash_box");
		}	
		public override void execute()
		{
			setEventVisited();
			
			// Runs only when an item is required and its id is not EMPTY, so the potion-gated copy
			// pays its cost while a copy with no required item skips this.
			if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(item, itemRequired.quantity);
			}
			
			// Rather than installing new loot, this flags whatever loot the house's loot action
			// already holds as a chest, then runs it with custom text.
			getHouse().actLoot.loot.setChest(true);
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_genruin_opt18_res1a");
			getHouse().actLoot.execute();
		}
	}	
	
	[Serializable]
	public class EventActionCashBox2 : EventAction
	{
		public override void init()
		{
			name = TextManager.GetText("event_choice_take_cash_box");
		}	
		public override void execute()
		{
			setEventVisited();
			var window = new UIEventConfig(getHouse());
		
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt18_res1b");
			
			UIGame.Instance.display(window);
		}
	}	
	
	[Serializable]
	public class EventActionArcher : EventAction
	{
		public override void init()
		{
			requiredUnit = BattleConfig.UnitType.Archer;
			name = TextManager.GetText("event_choice_take_cash_box");
		}	
		public override void execute()
		{
			setEventVisited();
			
			// The archer type gains XP and then takes damage; the damage target is written out as
			// Archer, the same type init stores in requiredUnit.
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			Army.GetInstance().unitTakesDamages(BattleConfig.UnitType.Archer, WorldConfig.loseHPUnitLess);
			
			var window = new UIEventConfig(getHouse());
			window.addChoices();
			window.txtDescription = TextManager.GetText("event_genruin_opt18_res1c");
			UIGame.Instance.display(window);
		}
	}
}
