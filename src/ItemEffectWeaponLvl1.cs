/*
 * Configures a weapon pool with a fixed strength 1 entry and a valueless COOLDOWN entry as stats,
 * and a critical 20 entry as its only unique, with percentUnique at 40.
 */
using System;


[System.Serializable]
public class ItemEffectWeaponLvl1 : ItemEffectPool
{
    public ItemEffectWeaponLvl1()
        : base()
    {
        this.percentUnique = 40;
        this.nbStatWithoutUnique = 1;
        this.nbStatWithUnique = 0;


        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_STRENGTH, 1f));
        listUniques.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_CRITICAL, 20f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.COOLDOWN));
    }
}
