/*
 * Banner buff whose blockDamage override only calls BuffBanner's, so damage still goes to the
 * linked banner.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffBannerProt : BuffBanner
{

    public BuffBannerProt()
    {

    }

    public BuffBannerProt(HexaBattleUnit linkedUnit, HexaBanner _banner) : base(linkedUnit, _banner)
    {
    }

    /// <summary>
    /// Adds nothing beyond the base call to banner.blockDamage.
    /// </summary>
    public override void blockDamage(int nb)
    {
        base.blockDamage(nb);
    }

    public static new BuffBannerProt create(HexaBattleUnit character, HexaBanner _banner)
    {
        return new BuffBannerProt(character, _banner);
    }
}
