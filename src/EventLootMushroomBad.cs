/*
 * Adds one of mushrooms 6 to 10 to itemIDs, chosen by RandomConfig.Range(0, 5) and independent of
 * the floor.
 */
using UnityEngine;
using System;

[Serializable]
public class EventLootMushroomBad : EventLoot
{
    override public void generateItem()
    {
        // Each of the values 0 through 4 maps to one mushroom; any other value falls through every
        // branch and adds nothing.
        int rand = RandomConfig.Range(0, 5);
        if (rand == 0)
        {
            this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_6));
        }
        else if (rand == 1)
        {
            this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_7));
        }
        else if (rand == 2)
        {
            this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_8));
        }
        else if (rand == 3)
        {
            this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_9));
        }
        else if (rand == 4)
        {
            this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_10));
        }
    }
}
