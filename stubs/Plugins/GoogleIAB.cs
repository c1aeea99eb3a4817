// Stand-in for prime31's GoogleIAB (Android in-app billing): no store and no payment, so every
// purchase fails as unpaid unless a test itself allowed it. Answers come at once, through the
// events of GoogleIABManager.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	static readonly List<string> owned = new List<string>();
	static readonly List<string> allowed = new List<string>();

	public static void init(string publicKey)
	{
		Debug.Log("[GoogleIAB] init");
		GoogleIABManager.RaiseBillingSupported();
	}

	public static void purchaseProduct(string sku)
	{
		if (allowed.Remove(sku)) {
			Debug.Log("[GoogleIAB] purchaseProduct " + sku + ": bought");
			if (!owned.Contains(sku)) {
				owned.Add(sku);
			}
			GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase(sku));
		}
		else {
			Debug.Log("[GoogleIAB] purchaseProduct " + sku + ": unpaid");
			GoogleIABManager.RaisePurchaseFailed("unpaid: billing stand-in (" + sku + ")");
		}
	}

	/// <summary>
	/// Answers with a purchase for every product now owned, and no sku details.
	/// </summary>
	public static void queryInventory(string[] skus)
	{
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach (string sku in owned) {
			purchases.Add(new GooglePurchase(sku));
		}
		Debug.Log("[GoogleIAB] queryInventory " + ((skus == null) ? "" : string.Join(",", skus)) + ": owned [" + string.Join(",", owned) + "]");
		GoogleIABManager.RaiseQueryInventorySucceeded(purchases, new List<GoogleSkuInfo>());
	}

	public static void consumeProduct(string sku)
	{
		if (owned.Remove(sku)) {
			Debug.Log("[GoogleIAB] consumeProduct " + sku + ": consumed");
			GoogleIABManager.RaiseConsumePurchaseSucceeded(new GooglePurchase(sku));
		}
		else {
			Debug.Log("[GoogleIAB] consumeProduct " + sku + ": not owned");
			GoogleIABManager.RaiseConsumePurchaseFailed("not owned: " + sku);
		}
	}

	public static void unbindService()
	{
		Debug.Log("[GoogleIAB] unbindService");
	}

	/// <summary>
	/// Test only: the product counts as bought before (owned until consumed).
	/// </summary>
	public static void MarkOwned(string sku)
	{
		if (!owned.Contains(sku)) {
			owned.Add(sku);
		}
	}

	/// <summary>
	/// Test only: the next purchaseProduct of the product succeeds.
	/// </summary>
	public static void AllowPurchase(string sku)
	{
		if (!allowed.Contains(sku)) {
			allowed.Add(sku);
		}
	}

	/// <summary>
	/// Test only: nothing owned, nothing allowed.
	/// </summary>
	public static void ResetStandIn()
	{
		owned.Clear();
		allowed.Clear();
	}

	/// <summary>
	/// The products owned now, for inspection.
	/// </summary>
	public static List<string> Owned
	{
		get { return new List<string>(owned); }
	}
}
