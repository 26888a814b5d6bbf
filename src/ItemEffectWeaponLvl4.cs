/*
 * Configures a weapon pool of NO_MISS and MAX_DAMAGE, both valueless with 0..0 ranges, plus
 * LIFE_STEAL fixed at 2; no uniques are added.
 */
using System;


[System.Serializable]
public class ItemEffectWeaponLvl4 : ItemEffectPool
{
    public ItemEffectWeaponLvl4()
        : base()
    {
        this.percentUnique = 0;
        this.nbStatWithoutUnique = 1;
        this.nbStatWithUnique = 0;


        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.NO_MISS));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.MAX_DAMAGE));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.LIFE_STEAL, 2));
    }
}
