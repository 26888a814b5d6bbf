/*
 * Simulates store purchases with PlayerPrefs. Buying writes a product key and reports success at
 * once, and full-game ownership is read back from that key. init can wipe the keys when
 * RESET_INAPP is set.
 */
using UnityEngine;
using Steamworks;
using System;

public class PlatformEngineEditor : PlatformEngine
{
	public PlatformEngineEditor () : base()
	{
	}
	
	public override void init()
	{
		base.init();

		if (GameConfig.RESET_INAPP)
		{
			PlayerPrefs.DeleteKey(PlatformLibrary.INAPP_DLC_NECROPOLIS);

			// The full-game key is cleared only when that in-app is active.
			if(GameConfig.ACTIVE_INAPP_FULL_GAME)
			   PlayerPrefs.DeleteKey(PlatformLibrary.INAPP_FULL_GAME);
		}
	}
	
	public override bool hasDLCNecropolis()
	{	
		return true;
	}
	
	public override bool hasFullGame()
	{
		if(base.hasFullGame())
		   return true;

		// Any stored value counts as owned. Only the key's presence is checked.
		if (PlayerPrefs.HasKey(PlatformLibrary.INAPP_FULL_GAME))
			return true;
		return false;
	}
	
	public override bool canBuyDLCNecropolis()
	{
		return true;
	}
	
	public override bool canBuyFullGame()
	{
		return true;
	}
	
	public override void buyDLCNecropolis(Action callback){
		base.buyDLCNecropolis(callback);
		
		// A repeat purchase leaves the key alone but still reports success.
		if(!PlayerPrefs.HasKey(PlatformLibrary.INAPP_DLC_NECROPOLIS))
		{
			PlayerPrefs.SetInt(PlatformLibrary.INAPP_DLC_NECROPOLIS, 1);
			PlayerPrefs.Save();
		}
		
		// The callback was stored by the base call just above, so it runs before this method
		// returns.
		this.buyDLCNecropolisSucces();
	}
	
	public override void buyFullGame(Action callback){
		base.buyFullGame(callback);
		
		if(!PlayerPrefs.HasKey(PlatformLibrary.INAPP_FULL_GAME))
		{
			PlayerPrefs.SetInt(PlatformLibrary.INAPP_FULL_GAME, 1);
			PlayerPrefs.Save();
		}
		
		this.buyFullGameSucces();
	}
}
