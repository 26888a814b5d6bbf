/*
 * Handles Android in-app purchases through Prime31's Google billing plugin for the Necropolis DLC
 * and, when GameConfig enables it, the full game. init registers billing events and starts
 * GoogleIAB. When billing is supported, a product request follows; its completion stores the
 * products, restores owned purchases and fires the pending success callback once. Purchases and
 * restores record ownership as PlayerPrefs keys before calling the base class. A purchase
 * attempted before products are loaded restarts GoogleIAB with one-shot callbacks, so it continues
 * once products arrive.
 */
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public class PlatformAndroid : PlatformEngine {
	private List<IAPProduct> products;

	public override void init() {	
		base.init();

		// Reset
		if (GameConfig.RESET_INAPP) {
			// Removing the keys drops locally recorded ownership; the restore after loading
			// products writes them again for items still purchased.
			PlayerPrefs.DeleteKey(PlatformLibrary.INAPP_DLC_NECROPOLIS);
			if (GameConfig.ACTIVE_INAPP_FULL_GAME) {
				PlayerPrefs.DeleteKey(PlatformLibrary.INAPP_FULL_GAME);
			}
		}

		GoogleIABManager.billingSupportedEvent += () => {
			requestProduct();
		};
		GoogleIABManager.billingNotSupportedEvent += obj => {
			// Each init callback is cleared after it runs, so it fires at most once per request.
			if (this.callbackInitFail != null) { this.callbackInitFail(); }
			this.callbackInitFail = null;
		};
		GoogleIAB.init(GameConfig.GOOGLE_PLAY_LICENCE_KEY);
	}


	private void requestProduct() {
		Debug.Log("InApp Android request products");
		List<string> productIds = new List<string> {
			PlatformLibrary.INAPP_DLC_NECROPOLIS
		};
		if (GameConfig.ACTIVE_INAPP_FULL_GAME) {
			// Replaces the list instead of appending, so both products are requested when the full
			// game is sold.
			productIds = new List<string> {
				PlatformLibrary.INAPP_DLC_NECROPOLIS,
				PlatformLibrary.INAPP_FULL_GAME
			};
		}

		IAP.requestProductData(
			productIds.ToArray(),
			productIds.ToArray(),
			this.requestProductCompleted
			);			
	}

	private void requestProductCompleted(List<IAPProduct> products) {
		// A null list still runs the success callback and leaves products null.
		if (products == null) {
			Debug.Log("InApp Android no product");
			if (this.callbackInitSuccess != null) { this.callbackInitSuccess(); }
			this.callbackInitSuccess = null;
			return;
		}
		Debug.Log("InApp Android products: " + products.Count);
		this.products = products;
		
		// Restoring right after loading re-records the account's existing purchases in
		// PlayerPrefs.
		this.restoreInApp(null);

		if (this.callbackInitSuccess != null) { this.callbackInitSuccess(); }
		this.callbackInitSuccess = null;
	}


	/// <summary>
	/// The DLC is always reported as owned on Android.
	/// </summary>
	public override bool hasDLCNecropolis() {
		return true;
	}

	public override bool hasFullGame() {
		// The full game counts as owned if the base reports it or the PlayerPrefs key exists,
		// whatever its stored value.
		if (base.hasFullGame()) { return true; }

		if (PlayerPrefs.HasKey(PlatformLibrary.INAPP_FULL_GAME)) {
			return true;
		}
		return false;
	}

	public override string txtBuyDLCNecropolis() {
		string text = base.txtBuyDLCNecropolis();
		if (this.products == null || this.products.Count == 0) {
			return text;
		}
		
		// Appends the store price of the matching product; for example, base text "Buy" with price
		// 1.99 gives "Buy (1.99)".
		foreach (var obj in this.products) {
			if (obj.productId != PlatformLibrary.INAPP_DLC_NECROPOLIS) { continue; }
			
			text += " (" + obj.price + ")";
		}
		return text;
	}
	
	public override string txtBuyFullGame() {
		string text = base.txtBuyFullGame();
		if (this.products == null || this.products.Count == 0) {
			return text;
		}
		
		foreach (var obj in this.products) {
			if (obj.productId != PlatformLibrary.INAPP_FULL_GAME) { continue; }


			text += " (" + obj.price + ")";
		}
		return text;
	}

	public override bool canBuyDLCNecropolis() {
		return true;
	}

	public override bool canBuyFullGame() {
		return true;
	}

	public override void buyDLCNecropolis(Action callback) {
		base.buyDLCNecropolis (callback);
		if (this.products == null || this.products.Count == 0) {
			// With no products loaded the purchase is deferred: a successful init continues into
			// the private overload, and a failure runs the caller's callback.
			this.callbackInitSuccess = buyDLCNecropolis;
			this.callbackInitFail = callback;
			GoogleIAB.init(GameConfig.GOOGLE_PLAY_LICENCE_KEY);
		} else {
			buyDLCNecropolis();
		}
	}

	private void buyDLCNecropolis() {
		// The result goes to buyDLCNecropolisSucces or buyDLCNecropolisFail; the error value is
		// not used.
		IAP.purchaseNonconsumableProduct(PlatformLibrary.INAPP_DLC_NECROPOLIS, (success, error)
		                                    => {
			if (success) {
				buyDLCNecropolisSucces();
			} else {
				buyDLCNecropolisFail();
			}
		});
	}

	public override void buyDLCNecropolisSucces() {
		// The HasKey guard skips rewriting and saving a key that already exists.
		if (!PlayerPrefs.HasKey(PlatformLibrary.INAPP_DLC_NECROPOLIS)) {
			PlayerPrefs.SetInt(PlatformLibrary.INAPP_DLC_NECROPOLIS, 1);
			PlayerPrefs.Save();
		}

		base.buyDLCNecropolisSucces();
	}



	
	public override void buyFullGame(Action callback) {
		base.buyFullGame (callback);
		// Same deferral as the DLC purchase, continuing into the private buyFullGame.
		if (this.products == null || this.products.Count == 0) {
			this.callbackInitSuccess = buyFullGame;
			this.callbackInitFail = callback;
			GoogleIAB.init(GameConfig.GOOGLE_PLAY_LICENCE_KEY);
		} else {
			buyFullGame();
		}
	}
	
	private void buyFullGame() {
		IAP.purchaseNonconsumableProduct(PlatformLibrary.INAPP_FULL_GAME, (success, error)
		                                    => {
			if (success) {
				buyFullGameSucces();
			} else {
				buyFullGameFail();
			}
		});
	}
	
	public override void buyFullGameSucces() {
		if (!PlayerPrefs.HasKey(PlatformLibrary.INAPP_FULL_GAME)) {
			PlayerPrefs.SetInt(PlatformLibrary.INAPP_FULL_GAME, 1);
			PlayerPrefs.Save();
		}
		
		base.buyFullGameSucces();
	}

	

	public override bool canRestoreInApp() {
		return true;
	}

	public override void restoreInApp(Action callback) {
		base.restoreInApp(callback);

		bool restoreInApp = false;
		// Only items in the Purchased state count, and each one is recorded; the fail path runs
		// only when none is found, including an empty list.
		foreach ( var purchasedItem in IAP.androidPurchasedItems ) {
			if (purchasedItem.purchaseState != GooglePurchase.GooglePurchaseState.Purchased) { continue; }

			this.restoreInAppSucces(purchasedItem.productId);
			restoreInApp = true;
		}
		if (!restoreInApp) {
			this.restoreInAppFail ();
		}

	}

	public override void restoreInAppSucces(string productId) {
		// Product ids other than the two known ones write nothing here but are still passed to the
		// base class.
		if (productId == PlatformLibrary.INAPP_DLC_NECROPOLIS) {
			if (!PlayerPrefs.HasKey(PlatformLibrary.INAPP_DLC_NECROPOLIS) ) {
				PlayerPrefs.SetInt(PlatformLibrary.INAPP_DLC_NECROPOLIS, 1);
				PlayerPrefs.Save();
			}
		}
		if (productId == PlatformLibrary.INAPP_FULL_GAME) {
			if (!PlayerPrefs.HasKey(PlatformLibrary.INAPP_FULL_GAME) ) {
				PlayerPrefs.SetInt(PlatformLibrary.INAPP_FULL_GAME, 1);
				PlayerPrefs.Save();
			}
		}

		base.restoreInAppSucces(productId);
	}

	public override void askForReview() {
		EtceteraAndroid.askForReviewSetButtonTitles(TextManager.GetText("askForReview_btn_later"), TextManager.GetText("askForReview_btn_dont_ask"), TextManager.GetText("askForReview_btn_rate_it"));
		EtceteraAndroid.askForReview(
			3,
			0,
			48,
			TextManager.GetText("askForReview_title"),
			TextManager.GetText("askForReview_message"),
			false);
	}
}
