// Stand-in for the Soomla store and its market billing (not Soomla's code): only what the game
// calls. No market is reached. A market purchase answers unpaid (cancelled) unless a test's own
// call has set testPays; no start, setting or host command sets it.
using System;
using System.Collections.Generic;

namespace Soomla
{
	public class VirtualItem
	{
		public readonly string Name;
		public readonly string ItemId;

		public VirtualItem(string name, string itemId)
		{
			Name = name;
			ItemId = itemId;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string itemId) : base(name, itemId)
		{
		}
	}

	public class PurchaseWithMarket
	{
		public readonly string ProductId;

		public PurchaseWithMarket(string productId)
		{
			ProductId = productId;
		}
	}

	public class VirtualCurrencyPack : VirtualItem
	{
		public readonly int CurrencyAmount;
		public readonly string CurrencyItemId;
		public readonly PurchaseWithMarket PurchaseType;

		public VirtualCurrencyPack(string name, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType) : base(name, itemId)
		{
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
			PurchaseType = purchaseType;
		}
	}

	public interface IStoreAssets
	{
		VirtualCurrency[] GetCurrencies();
		VirtualCurrencyPack[] GetCurrencyPacks();
	}

	public static class StoreEvents
	{
		public static event Action OnStoreControllerInitialized;
		public static event Action<VirtualItem> OnMarketPurchase;

		internal static void StoreControllerInitialized()
		{
			if (OnStoreControllerInitialized != null)
			{
				OnStoreControllerInitialized();
			}
		}

		internal static void MarketPurchase(VirtualItem item)
		{
			if (OnMarketPurchase != null)
			{
				OnMarketPurchase(item);
			}
		}
	}

	public static class StoreInfo
	{
		internal static IStoreAssets assets;

		public static List<VirtualCurrencyPack> GetVirtualCurrencyPacks()
		{
			return new List<VirtualCurrencyPack>(assets.GetCurrencyPacks());
		}
	}

	public static class StoreController
	{
		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.assets = storeAssets;
			StoreEvents.StoreControllerInitialized();
		}
	}

	public static class StoreInventory
	{
		/// <summary>Only a test sets this: then the market pays.</summary>
		public static bool testPays;

		public static void BuyItem(string itemId)
		{
			// Only currency packs are searched, and an unknown id is only printed; Soomla's own
			// BuyItem also buys other purchasable goods and throws VirtualItemNotFoundException
			// for an unknown id.
			foreach (VirtualCurrencyPack pack in StoreInfo.assets.GetCurrencyPacks())
			{
				if (pack.ItemId == itemId && pack.PurchaseType != null)
				{
					if (testPays)
					{
						foreach (VirtualCurrency currency in StoreInfo.assets.GetCurrencies())
						{
							if (currency.ItemId == pack.CurrencyItemId)
							{
								Console.WriteLine("[store] market purchase of " + pack.Name + " paid: " + pack.CurrencyAmount + " " + currency.Name);
							}
						}
						StoreEvents.MarketPurchase(pack);
					}
					else
					{
						Console.WriteLine("[store] market purchase of " + pack.Name + " cancelled: not paid");
					}
					return;
				}
			}
			Console.WriteLine("[store] no item " + itemId);
		}
	}
}
