/*
 * Humble Bundle variant: the DLC is always owned and can't be bought. Buying opens a web page.
 */
using UnityEngine;
using System;

public class PlatformHumbleBundle : PlatformEngine
{
	public PlatformHumbleBundle () : base()
	{

	}
	
	public override bool canBuyDLCNecropolis()
	{
		return false;
	}
	
	public override bool hasDLCNecropolis()
	{
        return true;
	}
	
	public override void buyDLCNecropolis(Action callback)
	{
		Debug.Log("buyDLCNecropolis Humble bundle");
		Application.OpenURL ("http://www.google.com/");
		base.buyDLCNecropolis(callback);
		// Success is reported right away, without waiting for any purchase.
		this.buyDLCNecropolisSucces();
	}
}
