/*
 * Describes one kind of item and builds instances of it. make creates an Item of id, takes its
 * effects from effectPool when one is set, then adds a rolled value for each fixed entry in
 * effects. loot puts make behind a blocker countdown and a luck roll. The roll's ceiling,
 * currentNormalLoot, shrinks by staticStepReducer after each miss and resets after each hit.
 */
using System;
using System.Collections.Generic;


public class ItemSetup
{
    public int staticStepReducer = 1;
    public int staticNormalLoot;
    public int staticLootBlocker;
    public int currentNormalLoot=-1;
    public int currentLootBlocker;
    public ItemLibrary.ITEM id;
    public ItemLibrary.ITEM_TYPE category;
    public ItemLibrary.ITEM craft;
    public string name = string.Empty;
    public string description = string.Empty;
    public string icon = string.Empty;
    public bool usableOnMercenary;
    public bool usable;
    public int cost=5;
    public int maxItemLootable = 1;

    [DoNotSerialize]
    public ItemEffectPool effectPool;

    public List<ItemEffectValue> effects =new List<ItemEffectValue>();
    // Use this for initialization
    public ItemSetup()
    {
        // init reads staticNormalLoot before setup runs, so a value that setup assigns is not used
        // for the first roll.
        init();
        setup();
    }

    public string getDescription()
    {
        return description;
    }

    public virtual void init()
    {

        this.currentNormalLoot = RandomConfig.Range(0, staticNormalLoot);
        this.currentLootBlocker = 0;
    }

    public virtual void setup()
    {


    }

	public virtual Item loot(int boost,bool needResult = false)
    {

		// needResult skips the blocker, the luck roll and the counter updates, so a forced loot
		// always builds an item.
		if(needResult == false && currentLootBlocker > 0) {
			currentLootBlocker--;
			return ItemLibrary.getEmpty();
		}
		int luck = boost;

		int nbChance = RandomConfig.Range(0, currentNormalLoot);


		// Example: with currentNormalLoot 10 and boost 3, a roll of 7 misses and lowers the
		// ceiling to 9 at the default step of 1, which makes later hits likelier.
		if(needResult == false && luck < nbChance) {
			currentNormalLoot -= staticStepReducer;
			return ItemLibrary.getEmpty();
		}

		if (needResult == false) {
			currentNormalLoot = staticNormalLoot;
			currentLootBlocker = staticLootBlocker;
		}

		return make();

    }

    public Item make()
    {
		return make (-1);
    }

	public virtual Item make(int nbEffectsMax)
    {
        Item item = new Item(id);

        return makeItem(item,nbEffectsMax);
    }

	/// <summary>
	/// Pool effects replace item.effects, and the fixed effects are then added on top of them.
	/// </summary>
	protected virtual Item makeItem(Item item,int nbEffectsMax)
    {
		if(effectPool != null) {
			item.effects = effectPool.getEffects();
		}
        foreach (ItemEffectValue e in effects)
        {
            item.addEffect(e.id, e.getRandom(),e.getRandom2());
        }
        return item;
    }

	public virtual void add(ItemLibrary.ITEM_EFFECT effect, float min, float max)
    {
        effects.Add(new ItemEffectValue(effect, min, max));
    }

	public virtual void add(ItemLibrary.ITEM_EFFECT effect, float min, float max, float min2, float max2)
	{
		effects.Add(new ItemEffectValue(effect, min, max, min2, max2));
	}

	public int getQty(int qtMin, int qtMax)
	{
		// If either bound is 0, this falls back to getQty(), which returns 1 unless a subclass
		// overrides it.
		if(qtMin != 0 && qtMax != 0)
			return RandomConfig.Range( qtMin, qtMax + 1);

		return getQty();
	}

	public virtual int getQty()
	{
		return 1;
	}
}
