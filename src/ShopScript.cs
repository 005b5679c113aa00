using Soomla;

/// <summary>
/// The store's goods: the hint currency and its six packs, bought with the market. The buttons 10H
/// to 999H take packs 0 to 5 in this order.
/// </summary>
public class ShopScript : IStoreAssets
{
	public const string HINT_CURRENCY_ITEM_ID = "currency_hint";
	public static VirtualCurrency HINT_CURRENCY = new VirtualCurrency("Hints", HINT_CURRENCY_ITEM_ID);
	
	public VirtualCurrency[] GetCurrencies()
	{
		return new VirtualCurrency[] { HINT_CURRENCY };
	}
	
	public VirtualCurrencyPack[] GetCurrencyPacks()
	{
		return new VirtualCurrencyPack[] { hintPack(10), hintPack(30), hintPack(70), hintPack(160), hintPack(450), hintPack(999) };
	}
	
	VirtualCurrencyPack hintPack(int hints)
	{
		return new VirtualCurrencyPack(hints + " Hints", "hints_" + hints, hints, HINT_CURRENCY_ITEM_ID, new PurchaseWithMarket("hints_" + hints));
	}
}
