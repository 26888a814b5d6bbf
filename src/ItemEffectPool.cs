/*
 * Rolls a random set of effects for one item. A roll against percentUnique picks either
 * nbStatWithUnique or nbStatWithoutUnique draws from listStats. Effects sharing an id are merged
 * by adding each later value into the one already kept. A unique roll then appends the effects of
 * one random listUniques entry without any merging.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class ItemEffectPool
{
    public int percentUnique;

    public List<ItemEffectValue> listStats = new List<ItemEffectValue>();
    public List<ItemEffectValue> listUniques = new List<ItemEffectValue>();

    public int nbStatWithoutUnique = 1;
    public int nbStatWithUnique = 1;

    public ItemEffectPool() { }

    public List<ItemEffectValue> getEffects()
    {
        List<ItemEffectValue> effects = new List<ItemEffectValue>();

        bool unique = false;
        // A roll below percentUnique makes the result unique, so a percentUnique of 0 never
        // produces one.
        int rUnique = RandomConfig.Range(0, 100);
        if (rUnique < percentUnique)
        {
            unique = true;
        }
        int nbEffect = nbStatWithoutUnique;
        if (unique)
        {
            nbEffect = nbStatWithUnique;
        }

        for (int i = 0; i < nbEffect; i++)
        {
            if (listStats.Count == 0)
                break;

            // Draws are independent, so the same listStats entry can be picked more than once and
            // its effects summed twice.
            List<ItemEffectValue> statName = listStats[RandomConfig.Range(0, listStats.Count)].getEffect();

            foreach (ItemEffectValue eff in statName)
            {
                bool added = false;
                foreach (ItemEffectValue currEff in effects)
                {
                    if (currEff.id == eff.id)
                    {
                        currEff.effectValue += eff.effectValue;
                        added = true;
                    }
                }

                if(!added)
                {
                    effects.Add(eff);
                }


            }

        }

        if (unique)
        {
            effects.AddRange(listUniques[RandomConfig.Range(0, listUniques.Count)].getEffect());
        }

        return effects;
    }
}
