// Stand-in for prime31's GoogleIABManager: the billing events the scripts listen to, raised by the
// GoogleIAB stand-in.
using System;
using System.Collections.Generic;

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	// Never raised by the stand-in: billing is always supported, the inventory always answers,
	// and no purchase waits for verification.
#pragma warning disable 0414, 0067
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
#pragma warning restore 0414, 0067

	internal static void RaiseBillingSupported()
	{
		if (billingSupportedEvent != null) {
			billingSupportedEvent();
		}
	}

	internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null) {
			queryInventorySucceededEvent(purchases, skus);
		}
	}

	internal static void RaisePurchaseSucceeded(GooglePurchase purchase)
	{
		if (purchaseSucceededEvent != null) {
			purchaseSucceededEvent(purchase);
		}
	}

	internal static void RaisePurchaseFailed(string error)
	{
		if (purchaseFailedEvent != null) {
			purchaseFailedEvent(error);
		}
	}

	internal static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase)
	{
		if (consumePurchaseSucceededEvent != null) {
			consumePurchaseSucceededEvent(purchase);
		}
	}

	internal static void RaiseConsumePurchaseFailed(string error)
	{
		if (consumePurchaseFailedEvent != null) {
			consumePurchaseFailedEvent(error);
		}
	}

	/// <summary>
	/// Test only: drops every listener (ones left by objects that never ran OnDisable).
	/// </summary>
	public static void ResetStandIn()
	{
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		purchaseCompleteAwaitingVerificationEvent = null;
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
		consumePurchaseSucceededEvent = null;
		consumePurchaseFailedEvent = null;
	}
}
