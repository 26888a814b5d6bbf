/*
 * Declares an effect pool that adds no stats or uniques, leaving its settings at the
 * ItemEffectPool defaults.
 */
using UnityEngine;

[System.Serializable]
public class ItemEffectExodia : ItemEffectPool
{
    public ItemEffectExodia()
        : base()
    {
    }
}
