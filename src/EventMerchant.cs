/*
 * Builds shop stock for event merchants. The constructor runs the virtual init(), so subclasses
 * can set merchantType there. generate() turns a template into a Merchant, and generateItems()
 * supplies the stock, either from overrides or by recursing through nested category templates. The
 * static factories pick which template subclass to use.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EventMerchant
{
    public enum MERCAHNT_TYPE
    {
        NONE,
        THIEF_MERCHANT,
        GYPSY,
    }

    public MERCAHNT_TYPE merchantType;

    /// <summary>
    /// Nested templates whose generated items the base generateItems() merges. Each may hold its
    /// own categories, so the walk is recursive.
    /// </summary>
    public List<EventMerchant> categoriesItem = new List<EventMerchant>();

    public List<Item> items = new List<Item>();

    public EventMerchant()
    {
        init();
    }

    public virtual void init()
    {
    }

    public EventMerchant addCategoryItem(EventMerchant value)
    {
        this.categoriesItem.Add(value);
        return this;
    }

    public EventMerchant addItem(Item value)
    {
        this.items.Add(value);
        return this;
    }

    public virtual Merchant generate()
    {
        Merchant merchant = new Merchant();
        merchant.type = this.merchantType;
        merchant.init();
        // Generated items are appended to this template's own items list and stay there. The whole
        // list, including items added earlier with addItem, then goes to the merchant.
        this.items.AddRange(this.generateItems());
        merchant.gold = ItemLibrary.get(ItemLibrary.ITEM.GOLD, 10000);
        for (int i = 0; i < items.Count; i++)
        {
            merchant.add(items[i]);
        }
        return merchant;
    }

    public virtual List<Item> generateItems()
    {
        List<Item> list = new List<Item>();
        foreach (EventMerchant categories in this.categoriesItem)
        {
            list.AddRange(categories.generateItems());
        }
        return list;
    }

    public static EventMerchant getRandom()
    {
        // Values 0 to 5 map to the six cases. Any other value falls to the default and gives a
        // utilities merchant.
        int d = RandomConfig.Range(0, 6);
        switch (d)
        {
            case 0:
                return new EventMerchantRunes();
            case 1:
                return new EventMerchantMushrooms();
            case 2:
                return new EventMerchantPotion();
            case 3:
                return new EventMerchantFood();
            case 4:
                return new EventMerchantUtils();
            case 5:
                return new EventMerchantCraft();
            default:
                return new EventMerchantUtils();
        }
    }

    public static EventMerchant getRandomInMap()
    {
        // Floors up to 3 always get a crafting merchant. Deeper floors choose among potion, rune
        // and utility merchants, each with weight 20.
        if (WorldFloorStore.GetInstance().floorCurrent <= 3)
        {
            return new EventMerchantCraft();
        }
        
        PercentChooseSystemAction percentChoose = new PercentChooseSystemAction();

        EventMerchant evtMerchant = null;

        percentChoose.addStep(() =>
        {
            evtMerchant = new EventMerchantPotion();
        }, 20);

        percentChoose.addStep(() =>
        {
            evtMerchant = new EventMerchantRunes();
        }, 20);

        percentChoose.addStep(() =>
        {
            evtMerchant = new EventMerchantUtils();
        }, 20);

        Action result = percentChoose.getResult();
        // If the chooser returns no action, evtMerchant stays null and null is returned.
        if (result != null)
        {
            result();
        }

        return evtMerchant;
    }
}
