/*
 * Defines a nature swimming event with four options: a swim drawn from three outcomes, a swim that
 * takes a speed potion, a StandardBearer swim, and fishing. The swim outcomes are a text only,
 * unique-item loot, damage to the hero plus an opened chest, or StandardBearer XP with unique-item
 * loot. Every swim action shares one label and costs WorldConfig.timeSearch.
 */
using System;
using UnityEngine;

[Serializable]
public class EventNatureGeneric18 : EventNatureGeneric
{
	public EventNatureGeneric18()
	{
		
	}
	
	override public void create()
	{
		addOption(new EventActionMultiChoice()
		     .setChoice(new EventActionSwim1())
		     .setChoice(new EventActionSwim2())
		     .setChoice(new EventActionSwim3())
		     .choose());
		// Swim2 is used again here, with one speed potion set as its requirement, so its execute
		// consumes the potion before granting unique-item loot.
		addOption(new EventActionSwim2()
		     .setCheckItem(false)
		     .setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.POTION_SPEED, 1)));
		addOption(new EventActionStandardBearer());
		addOption(new EventActionFish());

		base.create();
	}
	
	override public string txtEnter()
	{
		return TextManager.GetText("event_gennat_opt18");
	}
	
	#region ACTION
	
	[Serializable]
	public class EventActionSwim1 : EventAction
	{
		public EventActionSwim1(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_explore_swim");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		override public void execute()
		{
			setEventVisited();
			
			var uievtconf = new UIEventConfig(getHouse());
			uievtconf.addChoices();
			uievtconf.txtDescription = TextManager.GetText("event_gennat_opt18_res1a");
			UnitySingletonPersistent<UIGame>.Instance.display(uievtconf);
		}
	}
	
	[Serializable]
	public class EventActionSwim2 : EventAction
	{
		public EventActionSwim2(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_explore_swim");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		override public void execute()
		{
			setEventVisited();
			
			// The guard skips the consume when no requirement was set or it is EMPTY.
			if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				var items = Bag.GetInventory().get(itemRequired.id);
				Bag.GetInventory().consume(items, itemRequired.quantity);
			}
			
			// The loot is set before its text, and both precede execute.
			getHouse().actLoot.setLoot (new EventLootUniqueItem());
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt18_res1b");
			getHouse().actLoot.execute();
		}
	}
	
	[Serializable]
	public class EventActionSwim3 : EventAction
	{
		public EventActionSwim3(){}
		
		override public void init()
		{
			name = TextManager.GetText("event_choice_explore_swim");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		override public void execute()
		{
			setEventVisited();
			
			// The damage goes to the Hero unit only, not to the group.
			Army.GetInstance().unitTakesDamages(BattleConfig.UnitType.Hero, WorldConfig.loseHPUnitLess);
			// Unlike the other outcomes, no new loot is set here. Instead, the loot object already
			// held by actLoot is flagged as a chest and marked opened before execute.
			getHouse().actLoot.loot.setChest(true);
			getHouse().actLoot.loot.isChestOpened = true;
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt18_res1c");
			getHouse().actLoot.execute();
		}
	}
	
	[Serializable]
	public class EventActionStandardBearer : EventAction
	{
		public EventActionStandardBearer(){}
		
		override public void init()
		{
			requiredUnit = BattleConfig.UnitType.StandardBearer;
			name = TextManager.GetText("event_choice_explore_swim");
			elapseMinutes = WorldConfig.timeSearch;
		}
		
		override public void execute()
		{
			setEventVisited();
			
			// requiredUnit is the StandardBearer from init, so that unit gains the XP.
			Army.GetInstance().unitGainXP(requiredUnit, WorldConfig.gainXPUnit50);
			getHouse().actLoot.setLoot (new EventLootUniqueItem());
			getHouse().actLoot.txtLootCustom = TextManager.GetText("event_gennat_opt18_res1d");
			getHouse().actLoot.execute();
		}
	}
	
	#endregion
}
