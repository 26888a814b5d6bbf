/*
 * A serializable loot descriptor that EventLoot.makeItems passes to ItemLibrary.loot. It holds a
 * fixed id or a category to draw from, quantity bounds, a multiplier and a needed-item flag. Each
 * setter returns the same instance for chaining.
 */
using UnityEngine;
using System;

[Serializable]
public class EventLootItem
{
    public ItemLibrary.ITEM id;

    /// <summary>
    /// When this is not NONE, makeItems draws from the category and ignores id.
    /// </summary>
    public ItemLibrary.ITEM_TYPE category;

    public bool needItem;

    /// <summary>
    /// Ignored when the owning loot has both loot-wide bounds nonzero.
    /// </summary>
    public int qtMin;

    public int qtMax;

    public int bonus;

    /// <summary>
    /// Defaults to 1; EventLoot.setQtyMultiplier overwrites it on existing descriptors.
    /// </summary>
    public float qtyMultiplier = 1f;

    public EventLootItem()
    {
    }

    public EventLootItem setId(ItemLibrary.ITEM _id)
    {
        this.id = _id;
        return this;
    }

    public EventLootItem setCategory(ItemLibrary.ITEM_TYPE _category)
    {
        this.category = _category;
        return this;
    }

    public EventLootItem setQtyMultiplier(float _qtyMultiplier)
    {
        this.qtyMultiplier = _qtyMultiplier;
        return this;
    }

    public EventLootItem setNeedItem(bool _needItem)
    {
        this.needItem = _needItem;
        return this;
    }

    public EventLootItem setQt(int _qt)
    {
        this.qtMin = _qt;
        this.qtMax = _qt;
        return this;
    }

    public EventLootItem setQtMin(int _qtMin)
    {
        this.qtMin = _qtMin;
        return this;
    }

    public EventLootItem setQtMax(int _qtMax)
    {
        this.qtMax = _qtMax;
        return this;
    }
}
