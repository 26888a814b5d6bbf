/*
 * Banner buff with no members of its own beyond constructors and a factory; it behaves exactly
 * like BuffBanner.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffBannerStrength : BuffBanner
{

    public BuffBannerStrength()
    {

    }

    public BuffBannerStrength(HexaBattleUnit linkedUnit, HexaBanner _banner) : base(linkedUnit, _banner)
    {
    }

    public static new BuffBannerStrength create(HexaBattleUnit character, HexaBanner _banner)
    {
        return new BuffBannerStrength(character, _banner);
    }
}
