/*
 * Adds one food item to itemIDs by weighted choice among eight foods, all registered regardless of
 * floor. Apple and meat carry the highest weight, 70 each, and the cheeses fall from 40 to 30 to
 * 20, making FOOD_CHEESE_3 the least likely pick.
 */
using UnityEngine;
using System;

[Serializable]
public class EventLootFood : EventLoot
{
    override public void generateItem()
    {
        PercentChooseSystemAction psa = new PercentChooseSystemAction();

        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_APPLE)); }, 70);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MEAT)); }, 70);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_ALCOOL)); }, 50);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_BREAD)); }, 50);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_CHEESE_1)); }, 40);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_CHEESE_2)); }, 30);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_CHEESE_3)); }, 20);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_BEER)); }, 50);

        // Only the chosen delegate runs; when getResult returns null nothing is added.
        Action result = psa.getResult();
        if (result != null)
        {
            result.Invoke();
        }
    }
}
