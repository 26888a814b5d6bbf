/*
 * Configures a weapon pool of five stat entries (strength 3, critical 30, stun 40, life steal 2
 * and a valueless MAX_DAMAGE), with percentUnique 0, nbStatWithoutUnique 1 and no uniques.
 */
using System;

[System.Serializable]
public class ItemEffectWeaponLvl5 : ItemEffectPool
{
    public ItemEffectWeaponLvl5()
        : base()
    {
        this.percentUnique = 0;
        this.nbStatWithoutUnique = 1;
        this.nbStatWithUnique = 0;

        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_STRENGTH, 3f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_CRITICAL, 30f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.STUN, 40f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.LIFE_STEAL, 2f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.MAX_DAMAGE));
    }
}
