/*
 * Picks one crafting material for this loot and appends it to itemIDs, with the choices set by the
 * current floor from WorldFloorStore. A roll on the player's rngItemCraft first splits the table
 * into a cloth/silver branch and an iron/leather branch. Each case then registers weighted
 * delegates with a PercentChooseSystemAction, and only the delegate returned by getResult is run,
 * so nothing is added before that final invoke.
 */
using System;

[Serializable]
public class EventLootCraft : EventLoot
{
    /// <summary>
    /// Only the single delegate returned by getResult is invoked, so each call adds at most one
    /// entry to itemIDs.
    /// </summary>
    override public void generateItem()
    {
        // True selects cloth and silver, false selects iron and leather; gold on floors 5 to 8 is
        // registered whatever this flag is.
        bool floorIsPile = false;
        // Uses the player's own rngItemCraft rather than RandomConfig, so this roll follows that
        // generator's sequence; only results below 2 pick the cloth/silver branch.
        if (Player.GetInstance().rngItemCraft.Next() < 2)
        {
            floorIsPile = true;
        }

        // Steps are only registered here; each delegate captures this and writes to itemIDs when
        // invoked, not when added.
        PercentChooseSystemAction psa = new PercentChooseSystemAction();
        switch (WorldFloorStore.GetInstance().floorCurrent)
        {
            // Floor 1 registers a single step, so the only candidate is cloth or iron, decided by
            // the branch alone.
            case 1:
                if (floorIsPile)
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_CLOTH)); }, 95);
                }
                else
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_IRON)); }, 95);
                }
                break;
            // From floor 2 a second material appears at a small weight: 85 for cloth or iron
            // against 15 for silver or leather.
            case 2:
                if (floorIsPile)
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_CLOTH)); }, 85);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_SILVER)); }, 15);
                }
                else
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_IRON)); }, 85);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_LEATHER)); }, 15);
                }
                break;
            // Floor 3 moves the split to 75 against 25; the default case reuses this same table.
            case 3:
                if (floorIsPile)
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_CLOTH)); }, 75);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_SILVER)); }, 25);
                }
                else
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_IRON)); }, 75);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_LEATHER)); }, 25);
                }
                break;
            // Floor 4 raises the second material to 50 while keeping the first at 75.
            case 4:
                if (floorIsPile)
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_CLOTH)); }, 75);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_SILVER)); }, 50);
                }
                else
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_IRON)); }, 75);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_LEATHER)); }, 50);
                }
                break;
            // Floor 5 repeats floor 4 and adds gold as a third candidate with weight 20.
            case 5:
                if (floorIsPile)
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_CLOTH)); }, 75);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_SILVER)); }, 50);
                }
                else
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_IRON)); }, 75);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_LEATHER)); }, 50);
                }
                // Registered outside the if, so gold is a candidate in both branches.
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_GOLD)); }, 20);
                break;
            // Floor 6 weights both branch materials equally at 75 and raises gold to 30.
            case 6:
                if (floorIsPile)
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_CLOTH)); }, 75);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_SILVER)); }, 75);
                }
                else
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_IRON)); }, 75);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_LEATHER)); }, 75);
                }
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_GOLD)); }, 30);
                break;
            // Floors 7 and 8 share one table that drops cloth and iron, leaving silver or leather
            // at 60 against gold at 40.
            case 7:
                if (floorIsPile)
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_SILVER)); }, 60);
                }
                else
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_LEATHER)); }, 60);
                }
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_GOLD)); }, 40);
                break;
            case 8:
                if (floorIsPile)
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_SILVER)); }, 60);
                }
                else
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_LEATHER)); }, 60);
                }
                psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_GOLD)); }, 40);
                break;
            // Any floor outside 1 to 8, such as 0 or a floor above 8, falls back to the floor 3
            // weights with no gold.
            default:
                if (floorIsPile)
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_CLOTH)); }, 75);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_SILVER)); }, 25);
                }
                else
                {
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_IRON)); }, 75);
                    psa.addStep(delegate () { this.itemIDs.Add(new EventLootItem().setId(ItemLibrary.ITEM.CRAFT_LEATHER)); }, 25);
                }
                break;
        }

        // A null result is skipped, leaving itemIDs unchanged for this call.
        Action result = psa.getResult();
        if (result != null)
        {
            result.Invoke();
        }
    }
}
