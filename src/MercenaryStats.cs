/*
 * Serializable record of a mercenary's experience points and level, which starts at 1.
 */
using System;
using UnityEngine;

[Serializable]
public class MercenaryStats
{
    public int xp;
    public int level = 1;
}
