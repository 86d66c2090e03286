// Stand-in for the Google Play billing plugin; no store is reached. It answers unpaid: a purchase fails,
// unless a test's own call sets GoogleIAB.paid, and then the product stays owned until it is consumed.
// queryInventory answers with what is owned and no product details.
using System;
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;

public static class GoogleIAB {
	public static bool paid;
	public static readonly List<string> owned = new List<string>();

	public static void init(string publicKey) { Debug.Log("GoogleIAB.init"); }

	public static void queryInventory(string[] skus) {
		Debug.Log("GoogleIAB.queryInventory: " + owned.Count + " owned");
		GoogleIABManager.queryInventorySucceededEvent?.Invoke(
			owned.Where(skus.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList(), new List<GoogleSkuInfo>());
	}

	public static void purchaseProduct(string sku) {
		Debug.Log("GoogleIAB.purchaseProduct " + sku);
		if (!paid) {
			GoogleIABManager.purchaseFailedEvent?.Invoke("not paid", 1);
			return;
		}
		owned.Add(sku);
		GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
	}

	public static void consumeProduct(string sku) {
		if (owned.Remove(sku)) GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else GoogleIABManager.consumePurchaseFailedEvent?.Invoke(sku + " is not owned");
	}
}

namespace Prime31 {
	public static class GoogleIABManager {
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent;
		public static Action<GooglePurchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
		public static Action<string, int> purchaseFailedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	}

	public class GooglePurchase {
		public string productId;
	}

	public class GoogleSkuInfo {
		public string productId, price;
	}
}
