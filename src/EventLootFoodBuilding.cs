/*
 * Adds food to itemIDs by weighted choice between a nested mushroom roll and seven fixed foods.
 * The mushroom step builds a separate EventLootMushroom, so which mushroom it yields follows that
 * class's floor-based table, not any weight set here.
 */
using UnityEngine;
using System;

[Serializable]
public class EventLootFoodBuilding : EventLoot
{
    override public void generateItem()
    {
        PercentChooseSystemAction psa = new PercentChooseSystemAction();

        // Weighted 25, the largest single weight. It asks for a quantity of 1, calls generate and
        // then makeItems in that order, and copies the id of every entry in el.items, so this step
        // adds as many ids as that loot produced.
        psa.addStep(delegate () {
            EventLoot el = new EventLootMushroom().setQt(1).generate();
            el.makeItems();
            foreach (Item item in el.items)
            {
                this.itemIDs.Add(new EventLootItem().setId(item.id));
            }
        }, 25);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_APPLE)); }, 14);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MEAT)); }, 5);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_FISH)); }, 5);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_CHEESE_1)); }, 14);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_CHEESE_2)); }, 7);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_CHEESE_3)); }, 5);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_BEER)); }, 5);

        // Only the chosen step runs; a null result adds nothing.
        Action result = psa.getResult();
        if (result != null)
        {
            result.Invoke();
        }
    }
}
