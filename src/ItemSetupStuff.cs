/*
 * Adds three tiers of loot odds on top of ItemSetup. loot tries rare, then magical, then normal,
 * and returns make(3), make(2) or make(1) for the first tier that hits. Each tier has its own luck
 * ceiling and blocker. The ceilings are static and shared by every instance, while the blockers
 * belong to each instance.
 */
using System;

public class ItemSetupStuff : ItemSetup
{
    public static int staticNormalLootStuff;
    public static int staticMagicalLootStuff;
    public static int staticRareLootStuff;

    public static int currentNormalLootStuff = -1;
    public static int currentMagicalLootStuff = -1;
    public static int currentRareLootStuff = -1;


    public int currentNormalLootBlockerStuff;
    public int currentMagicalLootBlockerStuff;
    public int currentRareLootBlockerStuff;

    /// <summary>
    /// Every init resets the shared static ceilings to their base values, so constructing any
    /// instance restarts the odds for all instances.
    /// </summary>
    public override void init()
    {
        base.init();

        currentNormalLootStuff = staticNormalLootStuff;
        currentMagicalLootStuff = staticMagicalLootStuff;
        currentRareLootStuff = staticRareLootStuff;

        currentNormalLootBlockerStuff = 0;
        currentMagicalLootBlockerStuff = 0;
        currentRareLootBlockerStuff = 0;
    }


	public override Item loot(int boost, bool needResult = false)
    {
		int luck = boost;

        int nbChance = 0;

        nbChance = RandomConfig.Range(0, currentRareLootStuff);

        // The rare and magical tiers ignore needResult. A tier that is blocked or misses falls
        // through to the next tier.
        if (currentRareLootBlockerStuff > 0)
        {
            currentRareLootBlockerStuff--;
        }
        else if (luck < nbChance)
        {
            currentRareLootStuff -= staticStepReducer;
        }
        else
        {
            currentRareLootStuff = staticRareLootStuff;
            currentRareLootBlockerStuff = staticLootBlocker;
            return make(3);
        }
        nbChance = RandomConfig.Range(0, currentMagicalLootStuff);
        if (currentMagicalLootBlockerStuff > 0)
        {
            currentMagicalLootBlockerStuff--;
        }
        else if (luck < nbChance)
        {
            currentMagicalLootStuff -= staticStepReducer;
        }
        else
        {
            currentMagicalLootStuff = staticMagicalLootStuff;
            currentMagicalLootBlockerStuff = staticLootBlocker;
            return make(2);
        }
        nbChance = RandomConfig.Range(0, currentNormalLootStuff);
        // Only the normal tier honours needResult, so a forced loot yields at least make(1). The
        // final empty return is reached only while the normal blocker is counting down.
        if (!needResult && currentNormalLootBlockerStuff > 0)
        {
            currentNormalLootBlockerStuff--;
        }
        else
        {
			if(!needResult && luck < nbChance)
            {
                currentNormalLootStuff -= staticStepReducer;
				return ItemLibrary.getEmpty();
            }
            if (!needResult)
            {
                currentNormalLootStuff = staticNormalLootStuff;
                currentNormalLootBlockerStuff = staticLootBlocker;
            }

            return make(1);
        }


		return ItemLibrary.getEmpty();
    }
}
