/*
 * Models an equipment piece with three rune sockets. equip checks that the rune family matches the
 * piece kind (weapon, armor or ring), stores the rune, calls the rune's own equip, applies set
 * bonuses and rebuilds the piece's effects as the sum of its runes' effects. unequip clears the
 * set bonus first, then empties the socket and rebuilds. Three RUNE_EXODIA runes add a fixed bonus
 * to rune1 and unlock an achievement. Equipping a ring can unlock another achievement when the
 * army has exactly five units.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Stuff : Item
{
    
    public enum TYPE
    {
        NONE,
        SWORD,
        SPEAR,
        LONGSWORD,
        DAGGER,
        BOW,
        CROSSBOW,
        GLOVE,
        AXE,
        BOOMERANG,
        BOOK,
        ARMOR_LIGHT,
        ARMOR_HEAVY,
        RING,
        STAFF



    }
    public TYPE type;
    public int level;

    /// <summary>
    /// A socket may be null, which refreshEffects skips, while unequip leaves an empty item in the
    /// socket it clears.
    /// </summary>
    public Item rune1;
    public Item rune2;
    public Item rune3;

    public Stuff()
    {
    }

    public Item unequip(Unit unit, int indexRune)
    {
        Item runeTmp = ItemLibrary.getEmpty();

        // This must run while all three runes are still RUNE_EXODIA, because once the socket
        // changes the set check no longer matches.
        resetRuneSet();

        // An indexRune other than 1, 2 or 3 removes nothing and returns an empty item, yet the set
        // reset and the rebuild still happen.
        if (indexRune == 1)
        {
            runeTmp = rune1;
            runeTmp.unequip(unit);
            rune1 = ItemLibrary.getEmpty();
        }
        if (indexRune == 2)
        {
            runeTmp = rune2;
            runeTmp.unequip(unit);
            rune2 = ItemLibrary.getEmpty();
        }
        if (indexRune == 3)
        {
            runeTmp = rune3;
            runeTmp.unequip(unit);
            rune3 = ItemLibrary.getEmpty();
        }



        refreshEffects(unit);

        return runeTmp;
    }

    public bool canEquip(Item rune)
    {
        if (isWeapon() && isRuneWeapon(rune))
        {
            return true;
        }
        if (isArmor() && isRuneArmor(rune))
        {
            return true;
        }
        if (isRing() && isRuneRing(rune))
        {
            return true;
        }

        return false;
    }

    public bool equip(Unit unit, Item rune, int indexRune)
    {


        bool canEquip = this.canEquip(rune);
        if (!canEquip)
        {
            return false;
        }


        // The socket's previous rune is replaced here without its unequip being called.
        if (indexRune == 1)
        {
            rune1 = rune;
        }
        if (indexRune == 2)
        {
            rune2 = rune;
        }
        if (indexRune == 3)
        {
            rune3 = rune;
        }
        rune.equip(unit);
        // addRuneSet has to run before refreshEffects so that a completed set's bonus, stored on
        // rune1, is included in the sum.
        addRuneSet();
        refreshEffects(unit);
        return true;
    }

    public void refreshEffects(Unit unit)
    {
        // Effects are rebuilt from scratch on each call, and effects sharing an id are summed into
        // one entry. Example: runes with INC_STRENGTH 2 and 3 give a single entry of 5.
        effects.Clear();

        List<Item> runes = new List<Item>();
        runes.Add(rune1);
        runes.Add(rune2);
        runes.Add(rune3);

        foreach (Item tmp in runes)
        {
            if (tmp == null) continue;

            foreach (ItemEffectValue effTmp in tmp.effects)
            {

                bool passed = false;

                foreach (ItemEffectValue effInStuff in effects)
                {
                    if (effInStuff.id == effTmp.id)
                    {
                        effInStuff.effectValue += effTmp.effectValue;
                        passed = true;
                    }
                }

                if (!passed)
                {
                    effects.Add(effTmp.clone());
                }

            }
        }


    }

    public bool isWeapon()
    {
        // BOOK and STAFF count as weapons, so they accept weapon runes.
        if (type == Stuff.TYPE.SWORD || type == Stuff.TYPE.SPEAR || type == Stuff.TYPE.LONGSWORD
            || type == Stuff.TYPE.DAGGER || type == Stuff.TYPE.BOW || type == Stuff.TYPE.CROSSBOW
            || type == Stuff.TYPE.GLOVE || type == Stuff.TYPE.AXE || type == Stuff.TYPE.BOOMERANG
            || type == Stuff.TYPE.BOOK
		    ||type == Stuff.TYPE.STAFF)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool isArmor()
    {
        if (type == Stuff.TYPE.ARMOR_HEAVY || type == Stuff.TYPE.ARMOR_LIGHT) return true;
        return false;
    }
    public bool isRing()
    {
        if (type == Stuff.TYPE.RING) return true;
        return false;
    }

    public bool isRuneWeapon(Item item)
    {
        // RUNE_EXODIA is only a weapon rune, so the three-rune set can form only on a weapon.
        if (item.id == ItemLibrary.ITEM.RUNE_WEAPON_LVL1 ||
            item.id == ItemLibrary.ITEM.RUNE_WEAPON_LVL2 ||
            item.id == ItemLibrary.ITEM.RUNE_WEAPON_LVL3 ||
			item.id == ItemLibrary.ITEM.RUNE_WEAPON_LVL4 ||
			item.id == ItemLibrary.ITEM.RUNE_WEAPON_LVL5 ||
            item.id == ItemLibrary.ITEM.RUNE_EXODIA)
        {
            return true;
        }

        return false;
    }



    public bool isRuneArmor(Item item)
    {
        if (item.id == ItemLibrary.ITEM.RUNE_ARMOR_LVL1 ||
            item.id == ItemLibrary.ITEM.RUNE_ARMOR_LVL2 ||
            item.id == ItemLibrary.ITEM.RUNE_ARMOR_LVL3 ||
			item.id == ItemLibrary.ITEM.RUNE_ARMOR_LVL4)
        {
            return true;
        }

        return false;
    }
    public bool isRuneRing(Item item)
    {
        if (item.id == ItemLibrary.ITEM.RUNE_RING_LVL1)
        {
            return true;
        }

        return false;
    }

    public virtual string getIcon()
    {
        
        return string.Empty;
    }
    public virtual string getTitle()
    {
        
        return "test";
    }

    public virtual int getLevel()
    {
        return level;
    }
    /// <summary>
    /// Effects with an empty description are skipped, and entries are separated by newlines. When
    /// nothing is described, the localized ui_blacksmith_empty text is returned.
    /// </summary>
    public virtual string getDescription()
    {
        string ret = string.Empty;

        int i = 0;
        foreach (ItemEffectValue ie in effects)
        {
            i++;
            string desc = ie.getDescription();

            if (desc.Length == 0)
                continue;

            if (i == this.effects.Count)
            { 
                ret += desc;
            }
            else
            {
                ret += desc + "\n";
            }

        }
        if (ret == string.Empty)
        {
            ret = TextManager.GetText("ui_blacksmith_empty");
        }
        return ret;
    }

    /// <summary>
    /// Creates a new instance of the runtime type through its parameterless constructor and copies
    /// only type and level, so runes and effects are not carried over. Returns null at level 3.
    /// </summary>
    public Stuff getNext()
    {
        Stuff ret = null;

        if (level == 3) return null;

        ret =(Stuff)System.Activator.CreateInstance(this.GetType());

        ret.type = this.type;
        ret.level = this.level + 1;

        return ret;
    }


    /// <summary>
    /// The set bonus sits in rune1's effect list, so this replaces all three runes' effect lists
    /// with empty ones, which drops their own effects too.
    /// </summary>
    public void resetRuneSet()
    {
        if (rune1 == null || rune2 == null | rune3 == null)
        {
            return;
        }

        if (rune1.id == ItemLibrary.ITEM.RUNE_EXODIA && rune2.id == ItemLibrary.ITEM.RUNE_EXODIA && rune3.id == ItemLibrary.ITEM.RUNE_EXODIA)
        {
            rune1.effects = new List<ItemEffectValue>();
            rune2.effects = new List<ItemEffectValue>();
            rune3.effects = new List<ItemEffectValue>();
        }

    }

    public void addRuneSet()
    {

        if (this.type == Stuff.TYPE.RING)
        {
            // A unit counts here when its itemRing has a non-null rune1, and this check runs on
            // every ring equip, before the socket test below.
            if (Army.GetInstance().units.Count == 5)
            {
                bool allRings = true;

                foreach (Unit unit in Army.GetInstance().units)
                {
                    if (unit.itemRing.rune1 == null)
                    {
                        allRings = false;
                        break;
                    }

                }


                if (allRings)
                {
                    Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_CAUSE");
                }
            }
        }


        if (rune1 == null || rune2 == null | rune3 == null)
        {
            return;
        }

        // The four bonus effects are appended to rune1 only, and the combo achievement unlock is
        // requested each time the set is completed.
        if (rune1.id == ItemLibrary.ITEM.RUNE_EXODIA && rune2.id == ItemLibrary.ITEM.RUNE_EXODIA && rune3.id == ItemLibrary.ITEM.RUNE_EXODIA)
        {
            ItemEffectValue eff1 = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_STRENGTH);
            eff1.effectValue = 6;
            ItemEffectValue eff2 = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_CRITICAL);
            eff2.effectValue = 40;
			ItemEffectValue eff3 = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.ADD_ARMOR);
            eff3.effectValue = 1;
            ItemEffectValue eff4 = new ItemEffectValue(ItemLibrary.ITEM_EFFECT.INC_DODGE);
            eff4.effectValue = 20;

            rune1.effects.Add(eff1);
            rune1.effects.Add(eff2);
            rune1.effects.Add(eff3);
            rune1.effects.Add(eff4);

            Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_COMBO");
        }

    }

}
