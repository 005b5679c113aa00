using System.Collections.Generic;

namespace Soomla.Example
{
	/// <summary>
	/// The store's packs as the shop buttons read them; filled when the store is initialised.
	/// </summary>
	public static class ExampleLocalStoreInfo
	{
		public static List<VirtualCurrencyPack> VirtualCurrencyPacks = new List<VirtualCurrencyPack>();
	}
}
