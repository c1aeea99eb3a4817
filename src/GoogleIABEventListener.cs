/*
 * Connects the game's ticket and ad-removal purchases to the GoogleIAB billing plugin. The
 * purchase methods only start a store purchase by SKU. Results come back through GoogleIABManager
 * events, which are subscribed only while the component is enabled. TicketPurchaseSwitch then maps
 * each SKU to a DataManager grant and a dialog message sent to this GameObject. Ticket SKUs are
 * consumed when they are granted, while "item_noad" is never consumed and is recovered through an
 * inventory query. Init must run before any result arrives, because it sets dataManagerComp_.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoogleIABEventListener : MonoBehaviour
{
	/// <summary>
	/// GameObject carrying the DataManager, whose component Init caches in dataManagerComp_.
	/// </summary>
	[SerializeField] GameObject dataManagerGO_;
	DataManager dataManagerComp_;
	/// <summary>
	/// Set only by RestoreNoAD and cleared when its inventory query ends, successfully or not;
	/// while set, an "item_noad" result gives the restore message instead of the purchase dialog.
	/// </summary>
	bool isRestoreBtnPush_;

	void Start()
	{
		Init();
	}

	/// <summary>
	/// Public, and SceneManager calls it again each time the ticket screen opens; every call
	/// re-fetches DataManager, re-initialises the plugin with the key and clears the restore flag.
	/// </summary>
	public void Init( )
	{
		dataManagerComp_ = dataManagerGO_.GetComponent<DataManager>();

		string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		GoogleIAB.init( key );

		isRestoreBtnPush_ = false;
	}

    /// <summary>
    /// Each ticket method only starts a purchase; tickets are granted later by
    /// TicketPurchaseSwitch, which maps item_ticket01 to 5, 02 to 12, 03 to 20 and 04 to 30.
    /// </summary>
    public void PurchaseTicket5()
    {
        GoogleIAB.purchaseProduct( "item_ticket01" );
    }

    public void PurchaseTicket12()
    {
        GoogleIAB.purchaseProduct( "item_ticket02" );
    }

    public void PurchaseTicket20()
    {
        GoogleIAB.purchaseProduct( "item_ticket03" );
    }

    public void PurchaseTicket30()
    {
		GoogleIAB.purchaseProduct( "item_ticket04" );
	}

	/// <summary>
	/// Without connectivity it sends "NotNetworkConnect". When DataManager.isAdOff is already true,
	/// DataManager.PurchaseNoAD is called with no store purchase; otherwise the store purchase is
	/// started.
	/// </summary>
	public void PurchaseNoAD()
	{
		if ( Application.internetReachability == NetworkReachability.NotReachable ) {
			gameObject.SendMessage("NotNetworkConnect");
		}
		else {
			if( DataManager.isAdOff ) {
				dataManagerComp_.PurchaseNoAD();
			}
			else {
				GoogleIAB.purchaseProduct( "item_noad" );
			}
		}
	}

	/// <summary>
	/// The flag is set before the query so queryInventorySucceededEvent can answer with
	/// "DspRestoreOK"; the query covers only "item_noad".
	/// </summary>
	public void RestoreNoAD()
	{
		if ( Application.internetReachability == NetworkReachability.NotReachable ) {
			gameObject.SendMessage("NotNetworkConnect");
		}
		else {
			isRestoreBtnPush_ = true;
			string[] skus = {"item_noad"};
			GoogleIAB.queryInventory(skus);
		}
	}

	/// <summary>
	/// Consumes all five SKUs, including "item_noad", which TicketPurchaseSwitch never consumes.
	/// </summary>
	public void DebugAllConsume()
	{
		GoogleIAB.consumeProduct( "item_ticket01" );
		GoogleIAB.consumeProduct( "item_ticket02" );
		GoogleIAB.consumeProduct( "item_ticket03" );
		GoogleIAB.consumeProduct( "item_ticket04" );
		GoogleIAB.consumeProduct( "item_noad" );
	}

	#region Event Listeners

	/// <summary>
	/// Handlers stay attached only while the component is enabled, so a disabled listener grants
	/// nothing.
	/// </summary>
	void OnEnable()
	{
		// Listen to all events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}


	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}


	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
	}


	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}


	/// <summary>
	/// Only an owned "item_noad" is acted on: TicketPurchaseSwitch removes ads and skips its dialog
	/// while the restore flag is set. Other owned SKUs are only logged, and the flag is cleared
	/// whether or not the item was found.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		bool isDspFlg = false;
		for( int i = 0; i < purchases.Count; i++ ) {
			if( purchases[i].productId == "item_noad" ) {
				TicketPurchaseSwitch( purchases[i].productId );
				if( isRestoreBtnPush_ ) {
					gameObject.SendMessage("DspRestoreOK");
				}
				isDspFlg = true;
			}
		}
		isRestoreBtnPush_ = false;
	}


	/// <summary>
	/// Clears the restore flag so a later query is not treated as a restore.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );

		isRestoreBtnPush_ = false;
	}


	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}


	/// <summary>
	/// The product ID alone decides what is granted.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );
		TicketPurchaseSwitch( purchase.productId );
	}

	
	void purchaseFailedEvent( string error )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
	}


	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}


	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}

	#endregion


	/// <summary>
	/// Every SKU except "item_noad" is consumed before it is granted. For example, "item_ticket02"
	/// is consumed, sends "DspPurTicketDialog12" and calls PurchaseTicket12. Unknown IDs are
	/// consumed but grant nothing. "item_noad" removes ads and shows its dialog only when no
	/// restore is pending.
	/// </summary>
	public void TicketPurchaseSwitch( string productStr )
	{
		if( productStr != "item_noad" ) {
			GoogleIAB.consumeProduct( productStr );
		}

		if( productStr == "item_ticket01" ) {
			gameObject.SendMessage("DspPurTicketDialog5");
			dataManagerComp_.PurchaseTicket5();
		}
		else if( productStr == "item_ticket02" ) {
			gameObject.SendMessage("DspPurTicketDialog12");
			dataManagerComp_.PurchaseTicket12();
		}
		else if( productStr == "item_ticket03" ) {
			gameObject.SendMessage("DspPurTicketDialog20");
			dataManagerComp_.PurchaseTicket20();
		}
		else if( productStr == "item_ticket04" ) {
			gameObject.SendMessage("DspPurTicketDialog30");
			dataManagerComp_.PurchaseTicket30();
		}
		else if( productStr == "item_noad" ) {
			dataManagerComp_.PurchaseNoAD();
			if( !isRestoreBtnPush_ ) {
				gameObject.SendMessage("DspPurTicketDialogAD");
			}
		}
	}

	/// <summary>
	/// Releases the billing service when the application exits.
	/// </summary>
	void OnApplicationQuit()
	{
		GoogleIAB.unbindService();
	}
}
