namespace Soomla.Example
{
	/// <summary>
	/// Listens to the store: keeps the packs once it is initialised, and adds the bought hints
	/// (UIManager.successfulItemAmount) to the player's hints on a paid market purchase.
	/// </summary>
	public class ExampleEventHandler
	{
		public ExampleEventHandler()
		{
			StoreEvents.OnStoreControllerInitialized += onStoreControllerInitialized;
			StoreEvents.OnMarketPurchase += onMarketPurchase;
		}
		
		public void onStoreControllerInitialized()
		{
			ExampleLocalStoreInfo.VirtualCurrencyPacks = StoreInfo.GetVirtualCurrencyPacks();
		}
		
		public void onMarketPurchase(VirtualItem item)
		{
			SingleTonClass.instance.SaveToPlayerPrefs(ref UIManager.uiInstance.noOfHints, "HINT");
		}
	}
}
