/*
 * Connects Google Play billing through Prime31's GoogleIAB and turns owned or newly bought
 * products into PlayerPrefs flags that other scripts read. Start initialises billing, subscribes
 * the handlers to the manager events and only then queries inventory for the two product ids, so
 * the result reaches queryInventorySucceededEvent. A no-ads product sets NoAdsBuy to 1 and the jet
 * unlock sets TotalJetsUnlocked to 10.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class AndroidInApps : MonoBehaviour
{
	public static AndroidInApps obj;
	void Start ()
	{

		obj = this;

		// Re-fill this in with the key from the Google Developer Portal!
		var key =   "YOUR_GOOGLE_PLAY_LICENSE_KEY";


		GoogleIAB.init( key );

		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

		var skus = new string[] { "com.jetski.extreme.racing.noads", "com.jetski.extreme.racing.unlockjet" };
		GoogleIAB.queryInventory( skus );
	}

	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if (purchase.productId == "com.jetski.extreme.racing.noads"){
			PlayerPrefs.SetInt("NoAdsBuy",1);
		}
		if (purchase.productId == "com.jetski.extreme.racing.unlockjet"){
			PlayerPrefs.SetInt("TotalJetsUnlocked",10);
		}
	}

	/// <summary>
	/// After a failed purchase the inventory is queried again, so a product the account already
	/// owns is still granted.
	/// </summary>
	void purchaseFailedEvent( string error, int errorCode )
	{
		var skus = new string[] { "com.jetski.extreme.racing.noads", "com.jetski.extreme.racing.unlockjet" };
		GoogleIAB.queryInventory( skus );
	}


	void queryInventoryFailedEvent( string error )
	{
	}


	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		// Writes fixed values rather than increments, so restoring owned products on every launch
		// gives the same result.
		foreach(GooglePurchase purchase in purchases){
			if (purchase.productId == "com.jetski.extreme.racing.noads"){
				PlayerPrefs.SetInt("NoAdsBuy",1);
			}
			if (purchase.productId == "com.jetski.extreme.racing.unlockjet"){
				PlayerPrefs.SetInt("TotalJetsUnlocked",10);
			}
		}
	}

}
