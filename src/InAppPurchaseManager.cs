/*
 * Connects the game to Google Play in-app billing and turns purchases into unlock flags saved in
 * PlayerPrefs. Start initializes billing, subscribes handlers to the billing manager's events, and
 * schedules an inventory query five seconds later. The inventory result caches the store's product
 * list, saves each price and consumes every owned purchase. Purchase and consume successes then
 * write the matching unlock flags by comparing the product id with entries of allSkus. A failed
 * purchase queries the inventory again.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;  

public class InAppPurchaseManager : MonoBehaviour
{
    public static string pricesArrayKey = "pricesArrayKey";  
	/// <summary>
	/// Order matters: the purchase and consume handlers identify products by index, so index 0 maps
	/// to the no-ads flag, 1 to the train unlocks and 2 to the level unlock.
	/// </summary>
	public static string[] allSkus =
	{
        "com.bralelin.traindriving3d.noads",
        "com.bralelin.traindriving3d.unlockalltrains",
        "com.bralelin.traindriving3d.unlockalllevels"
	};

    public static List<string> prices = new List<string>();
    /// <summary>
    /// Set by each successful inventory query and null until the first one arrives.
    /// </summary>
    public static List<GoogleSkuInfo> storeProducts;
	
    void Start()
    {       
        // Writes a fixed three-element array under pricesArrayKey on every start, replacing
        // whatever was saved there before.
        string[]  arrayOfStoredItems = new string[3] { "1", "2", "3"};
        PlayerPrefsX.SetStringArray(pricesArrayKey, arrayOfStoredItems);
    
		
		var key = "your public key from the Android developer portal here";
		key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init( key );

		// Listen for any billing events you are interested in. There are quite a few; check out the GoogleIABManager class for the full list.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		// Query for existing play purchases.
		Invoke("initQueryInventory",5);
	}

    void initQueryInventory()
    {
        GoogleIAB.queryInventory(allSkus);
    }

	void billingSupportedEvent()
    {
        Debug.Log("Renlatia billingSupportedEvent");
	}

	void billingNotSupportedEvent( string error )
	{
        Debug.Log("Renlatia billingNotSupportedEvent: " + error);
	}


	void purchaseSucceededEvent( GooglePurchase purchase )
	{
        
        Debug.Log("Renlatia purchased Item=" + purchase.productId);
         
        // Product ids are matched against allSkus by position; an id that matches none of the
        // branches falls through to the final branch and is consumed instead of unlocking
        // anything.
        if (purchase.productId == allSkus[0])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
        }

        else if (purchase.productId == allSkus[1])
        {
            PlayerPrefs.SetString(gameEnum.Train2unlocked, "true");
            PlayerPrefs.SetString(gameEnum.Train3unlocked, "true");
            PlayerPrefs.SetString(gameEnum.Train4unlocked, "true");
            PlayerPrefs.SetString(gameEnum.Train5unlocked, "true");
        }

        else if (purchase.productId == allSkus[2])
        {
            // Sets the unlocked-level count to 11 outright rather than adding to the stored value.
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 11);
           
        }

        else if (allSkus.Length > 6 && purchase.productId == allSkus[6])
        {
            for (int i = 0; i < 12; i++)
            {
                string key = "Player" + (i + 1);
                PlayerPrefs.SetInt(key, 1);
            }
        }

        else
        {
            GoogleIAB.consumeProduct(purchase.productId);  
        }
	}
		

	void purchaseFailedEvent( string error, int response )
	{
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        // Queries all SKUs again, so prices are refreshed and any owned items it finds are
        // consumed by the success handler.
        GoogleIAB.queryInventory(allSkus);
	}


	/// <summary>
	/// Inventory failures are ignored, so storeProducts keeps its previous value, which stays null
	/// if no query has succeeded yet.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
	}


	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
        storeProducts = skus; 
        foreach (GooglePurchase gp in purchases)
        {
            Debug.Log("Renlatia found owned Item Warning..###" + gp.productId);

            // Each owned purchase is consumed; when the consume succeeds,
            // consumePurchaseSucceededEvent writes the unlock for that product, so owned items are
            // granted again on every successful query.
            GoogleIAB.consumeProduct(gp.productId); 
        }    

		foreach (GoogleSkuInfo gp in skus)
        {
            // The localized price string is saved with the product id itself as the PlayerPrefs
            // key, so a price is read back with PlayerPrefs.GetString of that SKU.
            PlayerPrefs.SetString(gp.productId, gp.price);
            Debug.Log("-- Found items prices " + PlayerPrefs.GetString(gp.productId) + " " + gp.productId);
        }
    }


	void consumePurchaseSucceededEvent( GooglePurchase purchase )
    {
        // Applies the same product-to-unlock mapping as purchaseSucceededEvent; this is the path
        // taken by items consumed after the inventory query.
        if (purchase.productId == allSkus[0])
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
        }
        else if (purchase.productId == allSkus[1])
        {
            PlayerPrefs.SetString(gameEnum.Train2unlocked, "true");
            PlayerPrefs.SetString(gameEnum.Train3unlocked, "true");
            PlayerPrefs.SetString(gameEnum.Train4unlocked, "true");
            PlayerPrefs.SetString(gameEnum.Train5unlocked, "true");
        }

        else if (purchase.productId == allSkus[2])
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 11);
           
        }

        else if (allSkus.Length > 6 && purchase.productId == allSkus[6])
        {
            for (int i = 0; i < 12; i++)
            {
                string key = "Player" + (i + 1);
                PlayerPrefs.SetInt(key, 1);
            }
        }

        else
        {
            GoogleIAB.consumeProduct(purchase.productId);  
        }
	}


	void consumePurchaseFailedEvent( string error )
	{
        Debug.Log("consumePurchaseFailedEvent: " + error);
	}
}
