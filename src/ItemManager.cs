/*
 * Keeps items in fixed slots, and every insertion goes through add. Once-only items
 * (ItemLibrary.isOnce) take one slot per unit, stackable items join the first slot with the same
 * id, and create fills the first free slot. use removes a quantity by draining matching stacks one
 * at a time through consume until the request is met.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Fixed-slot inventory: a free slot is a null entry or one whose id is ITEM.EMPTY, and emptied
/// slots are refilled with ItemLibrary.getEmpty() rather than removed, so indices stay stable.
/// </summary>
public class ItemManager
{
    /// <summary>
    /// The 20 is only the initial capacity: the list starts with zero slots, so create and
    /// getFreeItemSlot return -1 until slots are added.
    /// </summary>
    public List<Item> items = new List<Item>(20);

    public ItemManager()
    {

    }

    protected virtual void addRowItems()
    {
    }


	/// <summary>
	/// Returns the slot index used, or -1 when no slot was free. A once-only item with quantity 3
	/// becomes three single copies from ItemLibrary.get, each given newItem's effects and
	/// durability, and the last copy's index is returned.
	/// </summary>
	public virtual int add(Item newItem)
    {
		Item tmp;
		if (ItemLibrary.isOnce (newItem.id)) {
			int index=-1;
			if(newItem.quantity==1) {
				return create(newItem);
			} else {
				for(int i=0;i< newItem.quantity ;i++) {
					tmp=ItemLibrary.get(newItem.id,1) as Item;
					tmp.addEffects(newItem);
					tmp.durability=newItem.durability;
					index=create(tmp);
				}
				return index;
            }
        }

		// get(id) asks for at least 0, so a stackable item merges into the first slot with this id
		// whatever that slot holds.
		tmp = get(newItem.id);
        if (tmp != null)
        {
            tmp.give(newItem.quantity);

            return items.IndexOf(tmp);
        }

        return create(newItem);
    }

    protected virtual int create(Item newItem)
    {

        foreach (Item n in items)
        {
            if (n == null || n.id == ItemLibrary.ITEM.EMPTY)
            {
                int index = items.IndexOf(n);
                items[index] = newItem;
                return index;
            }
        }
        return -1;
    }

    public virtual int getFreeItemSlot()
    { 

        foreach (Item n in items)
        {
            if (n == null || n.id == ItemLibrary.ITEM.EMPTY)
            {
                return items.IndexOf(n);
            }
        }

        return  -1;
    }
    public virtual int getQuantityInStock(ItemLibrary.ITEM id)
    {
        int quantity = 0;
        foreach (Item n in items)
        {
            if (n != null && n.id==id)
            {
                quantity += n.quantity;
            }
        }
        return quantity;
    }



    public virtual bool use(Item item)
    {

        int onSiteQuantity = item.quantity;

        while (onSiteQuantity > 0)
        {
            Item n = get(item.id);

            if (n == null)
                return false;

            // Example: asking for 5 with stacks of 3 and 4 takes all 3 from the first stack, which
            // empties its slot, then 2 from the second. If stock runs out partway, false is
            // returned and the units already taken stay consumed.
            int minQuantity = n.quantity > onSiteQuantity ? onSiteQuantity : n.quantity;
            consume(n, minQuantity);

            onSiteQuantity -= minQuantity;

        }
        return true;
    }

    public virtual bool consume(Item item)
    {
        return consume(item, 1);
    }
    public virtual bool consume(int index, int quantity)
    {
        Item item = getItemAt(index);
        if (item == null)
            return false;

        return consume(item, quantity);

    }

    /// <summary>
    /// Fails with no change when the item holds fewer than quantity. An item brought to zero is
    /// swapped for an empty item in the same slot, so the indices of later items do not shift.
    /// </summary>
    public virtual bool consume(Item item, int quantity)
    {
        if (item.quantity < quantity)
            return false;

        item.take(quantity);

        if (item.quantity == 0)
        {
            items[items.IndexOf(item)] = ItemLibrary.getEmpty();
        }

        return true;
    }

    /// <summary>
    /// Returns the last stack of this id that holds at least item.quantity, or null if none does.
    /// </summary>
    public virtual Item has(Item item)
    {
        List<Item> temp = gets(item.id);

        Item t = null;
        foreach (Item n in temp)
        {
            if (n == null || n.quantity < item.quantity) continue;

            t = n;
        }



        return t;
    }

    public virtual List<Item> gets(ItemLibrary.ITEM id)
    {
        List<Item> temp = new List<Item>();
        foreach (Item n in items)
        {
            if (n == null) continue;
            if (n.id == id) temp.Add(n);
        }
        return temp;
    }
    public virtual Item get(ItemLibrary.ITEM id)
    {
        return get(id, 0);
    }
    public virtual Item get(ItemLibrary.ITEM id, int quantity)
    {
        Item tmp;
        for (int i = 0; i < items.Count; i++)
        {
            tmp = items[i];

			if (tmp == null)
				continue;

            if (tmp.id ==id && tmp.quantity>=quantity)
                return tmp;
        }
        return null;
    }

    public virtual int getIndex(ItemLibrary.ITEM id)
    {
 
        foreach (Item n in items)
        {
            if (n == null || n.id != id) continue;
            return items.IndexOf(n);
        }

        return -1;
    }

    public virtual Item getItemAt(int index)
    {

        if (index >= items.Count)
        {
            return null;
        }
        return items[index];

    }
  
}
