using UnityEngine;

namespace Soomla.Store.Example {

	/// <summary>
	/// Listens for the store's purchase event and credits the pack PowerUps parked in
	/// currentAmountBought: coins when PowerUps.isGear, else keys. CameraState makes a new one on
	/// each scene load, so the one before stops listening and a purchase is credited once.
	/// </summary>
	public class IAPEventHandler {

		private static IAPEventHandler current;

		public IAPEventHandler () {
			if (current != null)
				StoreEvents.OnItemPurchased -= current.onItemPurchased;
			current = this;
			StoreEvents.OnItemPurchased += onItemPurchased;
		}

		public void onItemPurchased (VirtualItem item) {
			if (PowerUps.isGear)
				PlayerPrefs.SetInt("NumberOfNormals", PlayerPrefs.GetInt("NumberOfNormals") + PowerUps.currentAmountBought);
			else
				PlayerPrefs.SetInt("totalNumberOfKook", PlayerPrefs.GetInt("totalNumberOfKook") + PowerUps.currentAmountBought);
		}
	}
}
