/*
 * Static combat stats for the bad mercenary unit; every value is shared by all instances, and life
 * and armor are read from the player's current difficulty.
 */
using UnityEngine;

[System.Serializable]
public class UnitBadMercenaryStat
{
    public static int nbXPGive = 45;

    public static int moveRange = 3;

    public static int battlePAMax = 2;
    public static int moveMaxUsePerTurn = 1;
    public static int attackMaxUsePerTurn = 1;

    public static int strength = 2;
    public static int critical = 0;
    public static int dodge = 5;

    /// <summary>
    /// Checks difficulty on each read: Normal gives 15, any other difficulty gives 20.
    /// </summary>
    public static int lifeMercenary
    {
        get
        {
            if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
                return 15;
            else
                return 20;
        }
    }
    /// <summary>
    /// Also checks the player's difficulty on each read.
    /// </summary>
    public static int armorMercenary
    {
        get
        {
            if (Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal)
                return 2;
            else
                return 2;
        }
    }
}
