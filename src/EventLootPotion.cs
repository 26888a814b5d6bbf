/*
 * Adds one potion to itemIDs by weighted choice and overrides the quantity setters so they map
 * onto the base class's needed-item and item counts. Heal is weighted 10, while each of the six
 * other potions is weighted 16, making heal the least likely pick.
 */
using UnityEngine;
using System;

[Serializable]
public class EventLootPotion : EventLoot
{
    override public void generateItem()
    {
        PercentChooseSystemAction psa = new PercentChooseSystemAction();
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.POTION_HEAL)); }, 10);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.POTION_INVISIBILITY)); }, 16);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.POTION_SPEED)); }, 16);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.POTION_STRENGTH)); }, 16);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.POTION_PA)); }, 16);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.POTION_AGILITY)); }, 16);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.POTION_ROBUSTNESS)); }, 16);

        // A null result adds no potion.
        Action result = psa.getResult();
        if (result != null)
        {
            result.Invoke();
        }
    }

    /// <summary>
    /// Sets both counts to _qt, so a fixed quantity makes the needed count and the item count
    /// equal; returns this so calls can be chained.
    /// </summary>
    override public EventLoot setQt(int _qt)
    {
        this.setNbNeedItems(_qt);
        this.setNbItems(_qt);
        return this;
    }
    /// <summary>
    /// Changes only the needed count and leaves the item count for setQtMax, so calling both gives
    /// separate minimum and maximum values.
    /// </summary>
    override public EventLoot setQtMin(int _qtMin)
    {
        this.setNbNeedItems(_qtMin);
        return this;
    }
    /// <summary>
    /// Sets only the item count; calling this alone leaves the needed count at whatever it was
    /// before.
    /// </summary>
    override public EventLoot setQtMax(int _qtMax)
    {
        this.setNbItems(_qtMax);
        return this;
    }
}
