// Stand-in for the Google Play billing plug-in: a store that answers unpaid. A purchase fails and the
// inventory holds no purchase; only a test's own call can fill ownedProducts, which both then report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;

		public override string ToString ()
		{
			return productId;
		}
	}

	public class GoogleSkuInfo { }

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		internal static void Clear ()
		{
			purchaseSucceededEvent = null;
			purchaseFailedEvent = null;
			queryInventorySucceededEvent = null;
			queryInventoryFailedEvent = null;
		}

		internal static void Purchase (string sku)
		{
			if (GoogleIAB.ownedProducts.Contains (sku)) {
				Console.WriteLine ("Purchase answer: paid");
				purchaseSucceededEvent?.Invoke (new GooglePurchase { productId = sku });
			} else {
				Console.WriteLine ("Purchase answer: failed, not paid");
				purchaseFailedEvent?.Invoke ("not paid", 1);
			}
		}

		internal static void Query (string[] skus)
		{
			List<GooglePurchase> owned = skus.Where (GoogleIAB.ownedProducts.Contains).Select (s => new GooglePurchase { productId = s }).ToList ();
			queryInventorySucceededEvent?.Invoke (owned, new List<GoogleSkuInfo> ());
		}
	}

	public static class GoogleIAB
	{
		// Empty unless a test fills it.
		internal static readonly List<string> ownedProducts = new List<string> ();

		/// <summary>
		/// Empty here, where the plug-in's init starts the billing service with the key.
		/// </summary>
		public static void init (string publicKey)
		{
		}

		/// <summary>
		/// The answer event fires before this returns, while the plug-in answers later, once the
		/// Play store replies.
		/// </summary>
		public static void purchaseProduct (string sku)
		{
			Console.WriteLine ("Purchase asked: " + sku);
			GoogleIABManager.Purchase (sku);
		}

		public static void queryInventory (string[] skus)
		{
			Console.WriteLine ("Inventory asked: " + string.Join (", ", skus));
			GoogleIABManager.Query (skus);
		}
	}

	public static class Utils
	{
		public static void logObject (object obj)
		{
			Console.WriteLine ("[" + string.Join (", ", ((IEnumerable)obj).Cast<object> ()) + "]");
		}
	}
}
