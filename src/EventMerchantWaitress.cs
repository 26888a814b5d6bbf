/*
 * Fixed stock plus one food item: SCROLL_REZ with quantity 2, a lockpick on even floors or a
 * firecamp on odd ones, two cheeses, and the first item of a food loot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EventMerchantWaitress : EventMerchant
{
    public EventMerchantWaitress()
        : base()
    {
    }

    public override List<Item> generateItems()
    {
        List<Item> list = new List<Item>();

        list.Add(ItemLibrary.get(ItemLibrary.ITEM.SCROLL_REZ, 2));

        if(WorldFloorStore.GetInstance().floorCurrent % 2 == 0)
        {
            list.Add(ItemLibrary.get(ItemLibrary.ITEM.LOCKPICK, 1));
        } else
        {
            list.Add(ItemLibrary.get(ItemLibrary.ITEM.FIRECAMP, 1));
        }

        list.Add(ItemLibrary.get(ItemLibrary.ITEM.FOOD_CHEESE_2, 2));

        EventLoot loot = new EventLootFood().setNbItems(1).setQt(2).generate();
        loot.makeItems();
        // Adds at most one loot item; the count check means an empty loot adds nothing.
        for (int i = 0; i < 1; i++)
        {
            if (loot.items.Count <= i)
            {
                break;
            }
            list.Add(loot.items[i]);
        }

        return list;
    }
}
