// Stand-in for the Prime31 billing plug-in and its store, unpaid: answers come on a later frame, as
// the store's do. The catalogue is empty unless a test or a try adds a product; a purchase fails and
// a restore or the inventory finds nothing unless a test's own code names the paid product.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31 {
	public class IAPProduct {
		public string productId;
		public string price;
		public string currencyCode;
	}

	public class GooglePurchase {}

	public class GoogleSkuInfo {}

	public static class GoogleIABManager {
		public static event Action billingSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

		internal static void Connected () {
			if (billingSupportedEvent != null) billingSupportedEvent();
			var purchases = new List<GooglePurchase>();
			if (IAP.paidProductId != null) purchases.Add(new GooglePurchase());
			if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, new List<GoogleSkuInfo>());
		}
	}

	public static class IAP {
		public static readonly List<IAPProduct> catalogue = new List<IAPProduct>();
		/// <summary>
		/// The product this store's account has paid for; none unless a test sets it.
		/// </summary>
		public static string paidProductId;

		public static void init (string androidPublicKey) {
			Engine.Later(GoogleIABManager.Connected);
		}

		public static void requestProductData (string[] iosProductIds, string[] androidSkus, Action<List<IAPProduct>> completionHandler) {
			Engine.Later(() => completionHandler(catalogue.FindAll(p => Array.IndexOf(androidSkus, p.productId) >= 0 || Array.IndexOf(iosProductIds, p.productId) >= 0)));
		}

		public static void purchaseNonconsumableProduct (string productId, Action<bool, string> completionHandler) {
			Engine.Later(() => completionHandler(productId == paidProductId, productId == paidProductId ? null : "The payment was declined"));
		}

		public static void restoreCompletedTransactions (Action<string> completionHandler) {
			Engine.Later(() => {
				if (paidProductId != null) completionHandler(paidProductId);
			});
		}
	}
}
