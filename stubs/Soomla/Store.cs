// Stand-in for the billing service: a store that knows the items it was initialised with, answers
// every purchase as unpaid (nothing happens), unless a test has told it to answer paid, when it raises
// the purchase event for that item.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla { }

namespace Soomla.Store
{
    public class VirtualItem
    {
        public string ItemId;
        public VirtualItem(string itemId) { ItemId = itemId; }
    }

    public interface IStoreAssets
    {
        VirtualItem[] GetItems();
    }

    public static class StoreEvents
    {
        public static event Action<VirtualItem> OnItemPurchased;
        internal static void Purchased(VirtualItem item) { if (OnItemPurchased != null) OnItemPurchased(item); }
    }

    public static class SoomlaStore
    {
        internal static Dictionary<string, VirtualItem> items;
        internal static bool paid;

        public static void Initialize(IStoreAssets assets)
        {
            items = assets.GetItems().ToDictionary(i => i.ItemId);
        }
        /// <summary>Only tests call this: from now on purchases are answered paid (or unpaid).</summary>
        public static void AnswerPaidForTest(bool paid) { SoomlaStore.paid = paid; }
    }

    public static class StoreInventory
    {
        public static void BuyItem(string itemId)
        {
            VirtualItem item;
            if (SoomlaStore.items == null) throw new InvalidOperationException("The store is not initialised.");
            if (!SoomlaStore.items.TryGetValue(itemId, out item)) throw new ArgumentException("Couldn't find a VirtualItem with itemId: " + itemId);
            if (!SoomlaStore.paid)
            {
                UnityEngine.Debug.Log("[Store] " + itemId + ": not paid");
                return;
            }
            StoreEvents.Purchased(item);
        }
    }
}
