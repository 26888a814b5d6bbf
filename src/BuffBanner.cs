/*
 * Buff linked to a banner object: it never expires on its own and hands every blocked damage
 * amount to the banner.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffBanner : Buff
{
	[NonSerialized]
	public HexaBanner banner;
	
	public BuffBanner()
	{
		
	}
	
	public BuffBanner(HexaBattleUnit linkedUnit, HexaBanner _banner) : base(linkedUnit)
	{
		banner = _banner;
		
		// -1 stops Buff.endTurn from counting this buff down.
		duration = -1;
		buffName = TextManager.GetText("ui_banner");
	}

    public override void blockDamage(int nb)
    {
        banner.blockDamage(nb);
    }

    public static new BuffBanner create(HexaBattleUnit character, HexaBanner _banner)
	{
		return new BuffBanner(character, _banner);
	}
}
