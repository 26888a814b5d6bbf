// Stand-in for Prime31 Google billing: GoogleIAB, GoogleIABManager, IAP (billing service): answers unpaid (billing unsupported, no product data, nothing purchased, every purchase fails with an error) unless a test's own call sets otherwise.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public class GooglePurchase
	{
		public enum GooglePurchaseState
		{
			Purchased,
			Refunded,
		}

		public string productId;
		public GooglePurchaseState purchaseState;
	}

	public class IAPProduct
	{
		public string productId;
		public string price;
	}

	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;

		internal static void clear()
		{
			billingSupportedEvent = null;
			billingNotSupportedEvent = null;
		}

		internal static void raiseBillingSupported()
		{
			if (billingSupportedEvent != null) billingSupportedEvent();
		}

		internal static void raiseBillingNotSupported(string error)
		{
			if (billingNotSupportedEvent != null) billingNotSupportedEvent(error);
		}
	}

	public static class GoogleIAB
	{
		/// <summary>Test setting: whether init reports billing as supported. Default: not supported.</summary>
		public static bool billingSupported = false;

		/// <summary>Answers at once through GoogleIABManager: supported only when a test said so.</summary>
		public static void init(string publicKey)
		{
			if (billingSupported)
				GoogleIABManager.raiseBillingSupported();
			else
				GoogleIABManager.raiseBillingNotSupported("Billing service unavailable on device.");
		}
	}

	public static class IAP
	{
		/// <summary>What the store has bought for this user: nothing, unless a test adds to it.</summary>
		public static List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();

		/// <summary>Test setting: the store's product data. Default: none (the callback gets null).</summary>
		public static List<IAPProduct> productsForTest = null;

		/// <summary>Test setting: whether purchases succeed. Default: every purchase fails.</summary>
		public static bool purchaseSucceedsForTest = false;

		public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
		{
			if (completionHandler == null) return;
			if (productsForTest == null)
			{
				completionHandler(null);
				return;
			}
			List<IAPProduct> found = new List<IAPProduct>();
			foreach (IAPProduct product in productsForTest)
			{
				if (androidSkus != null && Array.IndexOf(androidSkus, product.productId) >= 0)
					found.Add(product);
			}
			completionHandler(found);
		}

		public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler)
		{
			if (!purchaseSucceedsForTest)
			{
				if (completionHandler != null) completionHandler(false, "Purchase failed: billing service unavailable.");
				return;
			}
			GooglePurchase purchase = new GooglePurchase();
			purchase.productId = productId;
			purchase.purchaseState = GooglePurchase.GooglePurchaseState.Purchased;
			androidPurchasedItems.Add(purchase);
			if (completionHandler != null) completionHandler(true, null);
		}

		/// <summary>Puts every test setting of the billing stand-in back to unpaid and drops the event handlers.</summary>
		public static void resetForTest()
		{
			GoogleIABManager.clear();
			GoogleIAB.billingSupported = false;
			productsForTest = null;
			purchaseSucceedsForTest = false;
			androidPurchasedItems = new List<GooglePurchase>();
		}
	}
}
