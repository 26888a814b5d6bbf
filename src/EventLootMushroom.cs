/*
 * Adds one mushroom to itemIDs from a table chosen by the current floor. A RandomConfig coin flip
 * picks between mushrooms 1 to 5 and mushrooms 6 to 10. Floors are handled in pairs (1–2, 3–4,
 * 5–6, 7–8), and each pair offers two adjacent mushrooms of the chosen group at an equal weight of
 * 50, so the window slides up one mushroom per pair.
 */
using System;

[Serializable]
public class EventLootMushroom : EventLoot
{
    override public void generateItem()
    {
        // Read once up front so every branch below tests the same floor value.
        int currentFloor = WorldFloorStore.GetInstance().floorCurrent;
        bool floorIsPile = false;
        // Only a result of 0 selects the 1 to 5 group; any other return value selects 6 to 10.
        if (RandomConfig.Range(0, 2) == 0)
        {
            floorIsPile = true;
        }

        PercentChooseSystemAction psa = new PercentChooseSystemAction();
        // Floors 1 and 2 give mushrooms 1 and 2 or 6 and 7; floors 3 and 4 shift each window up by
        // one, to 2 and 3 or 7 and 8.
        if (currentFloor == 1 || currentFloor == 2)
        {
            if (floorIsPile)
            {
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_1)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_2)); }, 50);
            }
            else
            {
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_6)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_7)); }, 50);
            }
        }
        else if (currentFloor == 3 || currentFloor == 4)
        {
            if (floorIsPile)
            {
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_2)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_3)); }, 50);
            }
            else
            {
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_7)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_8)); }, 50);
            }
        }
        else if (currentFloor == 5 || currentFloor == 6)
        {
            // Floors 5 and 6 offer 3 and 4 or 8 and 9.
            if (floorIsPile)
            {
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_3)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_4)); }, 50);
            }
            else
            {
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_8)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_9)); }, 50);
            }
        }
        else if (currentFloor == 7 || currentFloor == 8)
        {
            // Floors 7 and 8 reach the top of each group: 4 and 5, or 9 and 10.
            if (floorIsPile)
            {
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_4)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_5)); }, 50);
            }
            else
            {
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_9)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_10)); }, 50);
            }
        }
        else
        {
            // Any other floor, including 0 or a floor above 8, offers all five mushrooms of the
            // chosen group at equal weight instead of a two-mushroom window.
            if (floorIsPile)
            {
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_1)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_2)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_3)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_4)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_5)); }, 50);
            }
            else
            {
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_6)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_7)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_8)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_9)); }, 50);
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.FOOD_MUSHROOM_10)); }, 50);
            }
        }

        // Runs only the chosen step; a null result leaves itemIDs unchanged.
        Action result = psa.getResult();
        if (result != null)
        {
            result.Invoke();
        }
    }
}
