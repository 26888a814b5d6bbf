/*
 * Base purchase layer that every platform engine inherits from. Query methods report ownership and
 * whether a purchase is possible. Buy methods store one pending callback, and the success and fail
 * handlers both run it and then clear it. By default the DLC counts as owned and nothing can be
 * bought. The full game counts as owned unless the config turns the full-game in-app on without
 * granting it.
 */
using UnityEngine;
using System;

public class PlatformEngine
{
	/// <summary>
	/// One slot is shared by both buy flows, so starting a second purchase before the first
	/// finishes replaces the first callback.
	/// </summary>
	private Action callbackBuy;
	private Action callbackRestoreInApp;
	
    protected Action callbackInitSuccess;
    protected Action callbackInitFail;
	
	public PlatformEngine ()
	{
	}
	
	public virtual void init () {}
	public virtual void Update() {}
	public virtual void OnDestroy () {}
	public virtual void askForReview () {}
	
	/*----------------- InApps ------------------*/
	
	public virtual bool hasDLCNecropolis(){
        return true;
	}

	/// <summary>
	/// Returns false only when HAS_FULL_GAME is false and ACTIVE_INAPP_FULL_GAME is true. Either
	/// flag alone can grant the game.
	/// </summary>
	public virtual bool hasFullGame(){

        if (GameConfig.HAS_FULL_GAME)
        {
           return true;
        }

        if (!GameConfig.ACTIVE_INAPP_FULL_GAME)
        {
            return true;
        }

        return false;
	}

	public virtual string txtBuyDLCNecropolis(){
		return TextManager.GetText("event_choice_buy");
	}
	
	public virtual string txtBuyFullGame(){
		return TextManager.GetText("event_choice_buy");
	}
	
	public virtual bool canBuyDLCNecropolis()
	{
		return false;
	}

	public virtual bool canBuyFullGame()
	{
		return false;
	}
	
	public virtual void buyDLCNecropolis(Action callback){
		this.callbackBuy = callback;
	}
	
	/// <summary>
	/// Fail and success run the same callback, so the callback itself cannot tell which outcome
	/// happened.
	/// </summary>
	public virtual void buyDLCNecropolisFail(){
		Debug.Log ("buyDLCNecropolisFail "+callbackBuy);
		executeCallbackBuy();
	}
	
	public virtual void buyDLCNecropolisSucces(){
		Debug.Log ("buyDLCNecropolisSucces "+callbackBuy);
		executeCallbackBuy();
	}
	
	public virtual void buyFullGame(Action callback){
		this.callbackBuy = callback;
	}


	
	public virtual void buyFullGameFail(){
		Debug.Log ("buyFullGameFail "+callbackBuy);
		executeCallbackBuy();
	}
	
	public virtual void buyFullGameSucces(){
		Debug.Log ("buyFullGameSucces "+callbackBuy);
		executeCallbackBuy();
	}
	
	/// <summary>
	/// The callback is cleared after it runs, so a repeated success or fail call runs nothing.
	/// </summary>
	protected void executeCallbackBuy(){
		if(callbackBuy != null)
			callbackBuy();
		callbackBuy = null;
	}
	
	/*-------------restore in apps IOS ------- */
	
	public virtual bool canRestoreInApp()
	{
		return false;
	}
	
	public virtual void restoreInApp(Action callback){
		this.callbackRestoreInApp = callback;
	}
	
	/// <summary>
	/// Unlike the buy callback, this one is kept, so each restored product calls it again.
	/// productId is ignored.
	/// </summary>
	public virtual void restoreInAppSucces(string productId){
		if(callbackRestoreInApp != null)
			callbackRestoreInApp();
	}
	
	public virtual void restoreInAppFail(){
		if(callbackRestoreInApp != null)
			callbackRestoreInApp();
	}
	
}
