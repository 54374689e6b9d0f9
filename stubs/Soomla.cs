// Stand-in for Soomla, the billing service: it answers unpaid, so a purchase is refused and
// nothing is granted. Only a test's own call sets StoreInventory.paid; then purchases are
// recorded and announced, and restored from that record.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla {

	public static class SoomlaCore {
		// The ad removal first, the donation second.
		public static readonly Store.VirtualGood[] goods = { new Store.VirtualGood { ItemId = "remove_ads" }, new Store.VirtualGood { ItemId = "donation" } };
	}
}

namespace Soomla.Store {

	public class VirtualGood {
		public string ItemId;
	}

	public static class StoreEvents {
		public static Action<VirtualGood> OnMarketPurchase = delegate { };
	}

	public static class StoreInventory {
		public static bool paid;
		internal static readonly List<VirtualGood> bought = new List<VirtualGood>();

		public static void BuyItem (string itemId) {
			if (!paid) {
				Debug.Log("Soomla: purchase of " + itemId + " refused (unpaid)");
				return;
			}
			var good = Array.Find(SoomlaCore.goods, g => g.ItemId == itemId);
			bought.Add(good);
			Debug.Log("Soomla: bought " + itemId);
			StoreEvents.OnMarketPurchase(good);
		}
	}

	public static class SoomlaStore {
		public static void RestoreTransactions () {
			foreach (var good in StoreInventory.bought) StoreEvents.OnMarketPurchase(good);
			Debug.Log("Soomla: restored " + StoreInventory.bought.Count + " purchases");
		}
	}
}
