/*
 * Weighted random pickers, one class per result type, each holding outcomes with integer weights.
 * getResult adds up the weights, scales each one so the total maps to about 100, and draws a roll
 * from RandomConfig.Range(0, 101). It then walks the entries, adding up the scaled weights, and
 * returns the first entry whose running total reaches the roll. If no entry reaches it, the first
 * entry is returned, and an empty picker returns a default for its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class PercentChooseEventLoot
{
    /// <summary>
    /// Maps each outcome to its weight; a key can appear only once.
    /// </summary>
    public Dictionary<EventLoot, int> steps = new Dictionary<EventLoot, int>();

    public PercentChooseEventLoot()
    {
    }

    public int Count
    {
        get
        {
            return steps.Count;
        }
    }

    public void addStep(EventLoot result, int percent)
    {
        // Dictionary.Add throws on a duplicate result, so each outcome must be added once.
        steps.Add(result, percent);
    }

    public EventLoot getResult()
    {
        if (steps.Count == 0)
        {
            return null;
        }
        int total_sum = 0;
        foreach (var entry in steps)
        {
            total_sum += entry.Value;
        }

        // Scales the weights to a total of 100; norm is finite only when total_sum is above zero.
        float norm = 100.0f / (float)total_sum;

        int roll = RandomConfig.Range(0, 101);
        int curr = 0;

        foreach (KeyValuePair<EventLoot, int> entry in steps)
        {
            // Each scaled weight is truncated. For weights 1, 1 and 1: total 3, norm 33.33,
            // running totals 33, 66, 99.
            curr += (int)((float)entry.Value * norm);

            // The first entry whose running total reaches the roll wins, so earlier entries take
            // the low rolls.
            if (curr >= roll)
            {
                return entry.Key;
            }
        }
        // A roll above the truncated total falls through to here. With totals ending at 99, a roll
        // of 100 returns the first entry the dictionary enumerates.
        return steps.First().Key;
    }
}

[Serializable]
public class PercentChooseEventNPC
{
    public Dictionary<EventNPC, int> steps = new Dictionary<EventNPC, int>();

    public PercentChooseEventNPC()
    {
    }

    public int Count
    {
        get
        {
            return steps.Count;
        }
    }

    public void addStep(EventNPC result, int percent)
    {
        steps.Add(result, percent);
    }

    public EventNPC getResult()
    {
        if (steps.Count == 0)
        {
            return null;
        }
        int total_sum = 0;
        foreach (var entry in steps)
        {
            total_sum += entry.Value;
        }

        float norm = 100.0f / (float)total_sum;

        int roll = RandomConfig.Range(0, 101);
        int curr = 0;

        foreach (KeyValuePair<EventNPC, int> entry in steps)
        {
            curr += (int)((float)entry.Value * norm);

            if (curr >= roll)
            {
                return entry.Key;
            }
        }
        return steps.First().Key;
    }
}

[Serializable]
public class PercentChooseEventTrap
{
    /// <summary>
    /// Parallel lists: chooses[i] is weighted by values[i]. Unlike the dictionary pickers, the same
    /// trap can be added more than once, and its weights then add up.
    /// </summary>
    public List<EventTrap> chooses = new List<EventTrap>();
    public List<int> values = new List<int>();
    public PercentChooseEventTrap()
    {
    }

    public int Count
    {
        get
        {
            return values.Count;
        }
    }

    /// <summary>
    /// Both lists grow together, so the indexes stay aligned for getResult.
    /// </summary>
    public void addStep(EventTrap result, int percent)
    {
        chooses.Add(result);
        values.Add(percent);
    }

    public EventTrap getResult()
    {
        if (values.Count == 0)
        {
            return null;
        }
        int total_sum = 0;
        foreach (int value in values)
        {
            total_sum += value;
        }

        float norm = 100.0f / (float)total_sum;

        int roll = RandomConfig.Range(0, 101);
        int curr = 0;

        for (int i = 0; (i < chooses.Count); i++)
        {
            EventTrap entryKey = chooses[i];
            int entryValue = values[i];
            curr += (int)((float)entryValue * norm);

            if (curr >= roll)
            {
                return entryKey;
            }
        }
        // Fallback when truncation leaves the total below the roll, as in the dictionary pickers.
        return chooses[0];
    }
}

[Serializable]
public class PercentChooseITEM
{
    public Dictionary<ItemLibrary.ITEM, int> steps = new Dictionary<ItemLibrary.ITEM, int>();

    public PercentChooseITEM()
    {
    }

    public int Count
    {
        get
        {
            return steps.Count;
        }
    }

    public void addStep(ItemLibrary.ITEM result, int percent)
    {
        // A repeated item is ignored and keeps its first weight, instead of throwing as the other
        // pickers do.
        if (steps.ContainsKey(result))
        {
            return;
        }

        steps.Add(result, percent);
    }

    public ItemLibrary.ITEM getResult()
    {
        if (steps.Count == 0)
        {
            // With no steps, ITEM.EMPTY stands for no item.
            return ItemLibrary.ITEM.EMPTY;
        }
        int total_sum = 0;
        foreach (var entry in steps)
        {
            total_sum += entry.Value;
        }

        float norm = 100.0f / (float)total_sum;

        int roll = RandomConfig.Range(0, 101);
        int curr = 0;

        foreach (KeyValuePair<ItemLibrary.ITEM, int> entry in steps)
        {
            curr += (int)((float)entry.Value * norm);

            if (curr >= roll)
            {
                return entry.Key;
            }
        }
        return steps.First().Key;
    }
}

public class PercentChooseSystemAction
{
    /// <summary>
    /// Keys are delegates, so the chosen Action is returned to the caller, not invoked.
    /// </summary>
    public Dictionary<Action, int> steps = new Dictionary<Action, int>();

    public PercentChooseSystemAction()
    {
    }

    public int Count
    {
        get
        {
            return steps.Count;
        }
    }

    public void addStep(Action result, int percent)
    {
        steps.Add(result, percent);
    }

    public Action getResult()
    {
        if (steps.Count == 0)
        {
            return null;
        }
        int total_sum = 0;
        foreach (var entry in steps)
        {
            total_sum += entry.Value;
        }

        float norm = 100.0f / (float)total_sum;

        int roll = RandomConfig.Range(0, 101);
        int curr = 0;

        foreach (KeyValuePair<Action, int> entry in steps)
        {
            curr += (int)((float)entry.Value * norm);

            if (curr >= roll)
            {
                return entry.Key;
            }
        }
        return steps.First().Key;
    }
}

[Serializable]
public class PercentChooseType
{
    /// <summary>
    /// Picks a System.Type by weight; an empty picker returns null.
    /// </summary>
    public Dictionary<Type, int> steps = new Dictionary<Type, int>();

    public PercentChooseType()
    {
    }

    public int Count
    {
        get
        {
            return steps.Count;
        }
    }

    public void addStep(Type result, int percent)
    {
        steps.Add(result, percent);
    }

    public Type getResult()
    {
        if (steps.Count == 0)
        {
            return null;
        }
        int total_sum = 0;
        foreach (var entry in steps)
        {
            total_sum += entry.Value;
        }

        float norm = 100.0f / (float)total_sum;

        int roll = RandomConfig.Range(0, 101);
        int curr = 0;

        foreach (KeyValuePair<Type, int> entry in steps)
        {
            curr += (int)((float)entry.Value * norm);

            if (curr >= roll)
            {
                return entry.Key;
            }
        }
        return steps.First().Key;
    }
}

[Serializable]
public class PercentChooseUnitType
{
    public Dictionary<BattleConfig.UnitType, int> steps = new Dictionary<BattleConfig.UnitType, int>();

    public PercentChooseUnitType()
    {
    }

    public int Count
    {
        get
        {
            return steps.Count;
        }
    }

    public void addStep(BattleConfig.UnitType result, int percent)
    {
        steps.Add(result, percent);
    }

    public BattleConfig.UnitType getResult()
    {
        if (steps.Count == 0)
        {
            // With no steps, Hero is returned.
            return BattleConfig.UnitType.Hero;
        }
        int total_sum = 0;
        foreach (var entry in steps)
        {
            total_sum += entry.Value;
        }

        float norm = 100.0f / (float)total_sum;

        int roll = RandomConfig.Range(0, 101);
        int curr = 0;

        foreach (KeyValuePair<BattleConfig.UnitType, int> entry in steps)
        {
            curr += (int)((float)entry.Value * norm);

            if (curr >= roll)
            {
                return entry.Key;
            }
        }
        return steps.First().Key;
    }
}

public class PercentScale
{
    public Dictionary<int, int> steps = new Dictionary<int, int>();

    public PercentScale()
    {
    }

    public void addStep(int result, int percent)
    {
        steps.Add(result, percent);
    }

    public int getResult()
    {
        if (steps.Count == 0)
        {
            // With no steps, the result is 0, which cannot be told apart from a stored key of 0.
            return 0;
        }
        int total_sum = 0;
        foreach (var entry in steps)
        {
            total_sum += entry.Value;
        }

        float norm = 100.0f / (float)total_sum;

        int roll = RandomConfig.Range(0, 101);
        int curr = 0;

        foreach (KeyValuePair<int, int> entry in steps)
        {
            curr += (int)((float)entry.Value * norm);

            if (curr >= roll)
            {
                return entry.Key;
            }
        }
        return steps.First().Key;
    }
}
