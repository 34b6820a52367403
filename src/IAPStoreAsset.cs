namespace Soomla.Store.Example {

	/// <summary>
	/// The game's store assets: the coin packs and key packs that PowerUps buys, by item id.
	/// </summary>
	public class IAPStoreAsset : IStoreAssets {

		public VirtualItem[] GetItems () {
			return new VirtualItem[] {
				new VirtualItem("Gears_2000"),
				new VirtualItem("Gears_10000"),
				new VirtualItem("Gears_30000"),
				new VirtualItem("Gears_100000"),
				new VirtualItem("Kooks_20"),
				new VirtualItem("Kooks_50"),
				new VirtualItem("Kooks_100")
			};
		}
	}
}
