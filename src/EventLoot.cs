/*
 * Holds the loot of an event in the inherited item rows. Descriptors in itemIDs are filled by
 * generate, which calls generateItem nbItems times, or calls init for category loots. makeItems
 * then turns them into at most five real Items. show hands the loot to the event window, and
 * takeAll moves the items into the inventory. The constructor calls setup, which adds five empty
 * rows. The expected order is generate, then makeItems, then show or takeAll.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EventLoot : ItemManager
{
    /// <summary>
    /// Capacity 5 matches the five rows, but the list can grow past it; makeItems stops after five
    /// accepted items.
    /// </summary>
    public List<EventLootItem> itemIDs = new List<EventLootItem>(5);

    /// <summary>
    /// Passed to ItemLibrary.loot for every item that makeItems builds.
    /// </summary>
    public int dropBooster = 1;

    protected int nbItems = 1;

    public bool isGenerated = false;

    public bool isChest = false;

    public bool isChestOpened = false;

    /// <summary>
    /// Number of generateItem rounds after which descriptors are marked as needed items; see
    /// generate.
    /// </summary>
    protected int nbNeedItems = 0;

    /// <summary>
    /// When true, generate calls init and does not clear itemIDs or call generateItem.
    /// </summary>
    protected bool isCategory = false;

    /// <summary>
    /// Loot-wide quantity bounds. They replace each descriptor's own bounds only when qtyMin and
    /// qtyMax are both nonzero.
    /// </summary>
    protected int qtyMin = 0;

    protected int qtyMax = 0;

    public EventLoot() : base()
    {
        // setup is virtual, so a subclass override runs here before the subclass constructor body.
        this.setup();
    }

    public virtual void init()
    {
    }

    protected virtual void setup()
    {
        this.addRowItems();
    }

    public virtual bool canChest()
    {
        return false;
    }

    public void setChest(bool value)
    {
        this.isChest = value;
        // itemIDs is cleared here because category loots regenerate through init, which appends
        // rather than clears.
        this.itemIDs.Clear();
        this.generate();
    }

    public EventLoot setDropBooster(int drop)
    {
        this.dropBooster = drop;
        return this;
    }

    public virtual EventLoot generate()
    {
        if (this.isCategory)
        {
            this.init();
            return this;
        }
        // Category loots skip this clear, so their init appends to whatever is already in itemIDs.
        this.itemIDs.Clear();
        for (int i = 0; i < this.nbItems; i++)
        {
            this.generateItem();
            // After each of the first nbNeedItems rounds, every descriptor added so far is marked.
            // With nbItems 3, nbNeedItems 1 and one descriptor per round, only the first is
            // marked. A subclass adding three per round would get all three marked.
            if (i < this.nbNeedItems)
            {
                foreach (EventLootItem current in this.itemIDs)
                {
                    current.setNeedItem(true);
                }
            }
        }
        return this;
    }

    public EventLoot addItem(ItemLibrary.ITEM id)
    {
        this.itemIDs.Add(new EventLootItem().setId(id));
        return this;
    }

    public virtual void generateItem()
    {
    }

    public EventLoot setNbItems(int _nbItems)
    {
        this.nbItems = _nbItems;
        return this;
    }

    public EventLoot setNbNeedItems(int _nbNeedItems)
    {
        this.nbNeedItems = _nbNeedItems;
        return this;
    }

    /// <summary>
    /// Affects only descriptors already in the list, so it must be called after generate.
    /// </summary>
    public EventLoot setQtyMultiplier(float multiplier)
    {
        foreach (EventLootItem current in this.itemIDs)
        {
            current.qtyMultiplier = multiplier;
        }
        return this;
    }

    public virtual EventLoot setQt(int _qt)
    {
        this.qtyMin = _qt;
        this.qtyMax = _qt;
        return this;
    }

    public virtual EventLoot setQtMin(int _qtMin)
    {
        this.qtyMin = _qtMin;
        return this;
    }

    public virtual EventLoot setQtMax(int _qtMax)
    {
        this.qtyMax = _qtMax;
        return this;
    }

    /// <summary>
    /// Generates the other loot and appends its descriptors. The loot-wide bounds and dropBooster
    /// of this loot still apply to them in makeItems.
    /// </summary>
    public void get(EventLoot loot)
    {
        loot.generate();
        foreach (EventLootItem current in loot.itemIDs)
        {
            this.itemIDs.Add(current);
        }
    }

    protected override void addRowItems()
    {
        // Five empty rows.
        for (int i = 0; i < 5; i++)
        {
            this.items.Add(ItemLibrary.getEmpty());
        }
    }

    public virtual void makeItems()
    {
        if (this.itemIDs.Count > 0)
        {
            // Shuffling means that, with more than five descriptors, which ones get made depends
            // on chance.
            this.itemIDs.Shuffle<EventLootItem>();
            int num2 = 0;
            foreach (EventLootItem current in this.itemIDs)
            {
                if (current != null)
                {
                    // The cap counts only items actually added, so descriptors that yield nothing
                    // don't use up a row.
                    if (num2 == 5)
                    {
                        break;
                    }
                    ItemLibrary.ITEM iD = ItemLibrary.ITEM.EMPTY;
                    if (current.id != ItemLibrary.ITEM.EMPTY)
                    {
                        iD = current.id;
                    }
                    // A category, when set, replaces any fixed id in the descriptor.
                    if (current.category != ItemLibrary.ITEM_TYPE.NONE)
                    {
                        List<ItemLibrary.ITEM> itemsByCategory = ItemLibrary.getItemsByCategory(current.category);
                        iD = itemsByCategory[RandomConfig.Range(0, itemsByCategory.Count)];
                        // Every item of the category is added with the same weight, 50.
                        PercentChooseITEM percentChooseITEM = new PercentChooseITEM();
                        foreach (ItemLibrary.ITEM current2 in itemsByCategory)
                        {
                            percentChooseITEM.addStep(current2, 50);
                        }
                        iD = percentChooseITEM.getResult();
                    }
                    int num3 = current.qtMin;
                    int num4 = current.qtMax;
                    // Example: loot bounds 2 and 5 give every descriptor a range of 2..5. With
                    // only qtyMin set, qtyMax stays 0 and each descriptor keeps its own range.
                    if (this.qtyMin != 0 && this.qtyMax != 0)
                    {
                        num3 = this.qtyMin;
                        num4 = this.qtyMax;
                    }
                    Item item = ItemLibrary.loot(iD, current.qtyMultiplier, current.needItem, num3, num4, this.dropBooster);
                    // Results with an empty id or a quantity of zero or less are dropped.
                    if (item.id != ItemLibrary.ITEM.EMPTY)
                    {
                        if (item.quantity > 0)
                        {
                            this.add(item);
                            num2++;
                        }
                    }
                }
            }
        }
    }

    public virtual bool isEmpty()
    {
        // An unopened chest reports not empty whatever its rows hold.
        if (this.isChest && !this.isChestOpened)
        {
            return false;
        }
        using (List<Item>.Enumerator enumerator = this.items.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Item current = enumerator.Current;
                // A row counts only if it has a non-empty id and a nonzero quantity.
                if (current.id != ItemLibrary.ITEM.EMPTY && current.quantity != 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public virtual void takeAll()
    {
        this.takeAll(true);
    }

    /// <summary>
    /// With clean, each row is removed as it is moved, so items ends empty rather than back at five
    /// empty rows, and the loot panel is cleared. Without clean, the rows stay in place.
    /// </summary>
    public virtual void takeAll(bool clean)
    {
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_loot");
        if (clean)
        {
            while (this.items.Count > 0)
            {
                Item item = this.items[0];
                if (item != null && item.id != ItemLibrary.ITEM.EMPTY)
                {
                    Bag.GetInventory().add(item);
                }
                this.items.RemoveAt(0);
            }
        }
        else
        {
            foreach (Item current in this.items)
            {
                if (current != null)
                {
                    if (current.id != ItemLibrary.ITEM.EMPTY)
                    {
                        Bag.GetInventory().add(current);
                    }
                }
            }
        }
        if (clean)
        {
            UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.clean();
        }
    }

    public virtual void show()
    {
        // isGenerated is set here, on display, not in generate.
        this.isGenerated = true;
        UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(this);
    }
}
