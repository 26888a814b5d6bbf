/*
 * Adds one recyclable valuable to itemIDs by weighted choice: tools and book at 60 each, dishes
 * and jewel at 20, and silk at 5 as the rarest. Nothing is added when getResult returns null.
 */
using System;

[Serializable]
public class EventLootGoldItem : EventLoot
{
    override public void generateItem()
    {
        PercentChooseSystemAction psa = new PercentChooseSystemAction();
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.RECYCLE_TOOLS)); }, 60);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.RECYCLE_BOOK)); }, 60);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.RECYCLE_DISHES)); }, 20);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.RECYCLE_JEWEL)); }, 20);
        psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.RECYCLE_SILK)); }, 5);

        Action result = psa.getResult();
        if (result != null)
        {
            result.Invoke();
        }
    }
}
