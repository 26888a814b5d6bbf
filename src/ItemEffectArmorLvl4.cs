/*
 * Configures the largest armor pool here: four fixed or ranged stat entries plus six unique
 * entries. It sets percentUnique to 80, nbStatWithoutUnique to 4 and nbStatWithUnique to 3.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ItemEffectArmorLvl4 : ItemEffectPool
{
    public ItemEffectArmorLvl4()
        : base()
    {
        this.percentUnique = 80;
        this.nbStatWithoutUnique = 4;
        this.nbStatWithUnique = 3;

        // This uses the ranged constructor, so min is 5 and max is 10, and getRandom casts both
        // bounds to int before drawing.
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_DODGE, 5f, 10f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 1f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_HP, 2f, 4f));
        listStats.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR, 1f));

        // unique:
        // -1 move, +2 armor
        listUniques.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.DEC_MOVE_ADD_ARMOR, -1, -1, 2, 2));

        // armor and armor regen per turn
        listUniques.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR_REGEN_ARMOR, 2f));

        // (-7 to -5 health --- +3) armor
        listUniques.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.DEC_HP_ADDARMOR, -7, -5, 3, 3));

        // (-1 move) -- +( 5 to 7 health)
        listUniques.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.DEC_MOVE_INC_HP, -1, -1, 5, 7));

        // -> 4 Armor attacker
        listUniques.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.REDUICE_DAMAGE, 4f));
        // IMMUNE_CRITICAL takes the no-value constructor, so both of its ranges are 0..0.
        listUniques.Add(new ItemEffectValue(ItemLibrary.ITEM_EFFECT.IMMUNE_CRITICAL));
    }
}
