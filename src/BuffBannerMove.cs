/*
 * Banner buff with no behaviour of its own; it inherits the endless duration, the name and damage
 * forwarding from BuffBanner.
 */
using System;
using UnityEngine;

[Serializable]
public class BuffBannerMove : BuffBanner
{
		
	public BuffBannerMove()
	{
		
	}
	
	public BuffBannerMove(HexaBattleUnit linkedUnit, HexaBanner _banner) : base(linkedUnit, _banner)
	{
		
	}
	
	public static new BuffBannerMove create(HexaBattleUnit character, HexaBanner _banner)
	{
		return new BuffBannerMove(character, _banner);
	}
}
