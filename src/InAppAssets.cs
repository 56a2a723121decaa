/*
 * Describes the catalogue that SoomlaStore.Initialize receives: one virtual currency, one general
 * category and a single lifetime good bought through the market, with no currency packs.
 * SoomlaManager depends on this order, because it reads StoreInfo.Goods[0] as the no-ads good and
 * Currencies[0] as the only currency.
 */
using System.Collections.Generic;
using Soomla.Store;

public class InAppAssets : IStoreAssets {
    public int GetVersion() {
        return 0;
    }

    /** Virtual Currencies **/

    public static VirtualCurrency EGGS_CURRENCY = new VirtualCurrency(
        "Eggs",
        "",
        "currency_rallaria"
    );
    /** Virtual Categories **/

    public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(
        "General",
        new List<string>(new string[] {  })
    );

    /** Virtual Goods **/

    public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
        "No Ads",                                                           // name
        "No More Ads!",                               // description
        "com.rallaria.bottleshoot.no_ads_product",
        new PurchaseWithMarket("com.rallaria.bottleshoot.no_ads_product", 2.99));

    /// <summary>
    /// Must equal the item and market ID given to NO_ADS_LTVG, or lookups by this constant find
    /// nothing.
    /// </summary>
    public const string NO_ADS_LIFETIME_PRODUCT_ID = "com.rallaria.bottleshoot.no_ads_product";   // ID

    /** Miscellaneous **/

    public const string RALLARIA_CURRENCY_ITEM_ID = "currency_rallaria";
    /// <summary>
    /// Each call builds a new array, but the items in it are the shared static instances.
    /// </summary>
    public VirtualCurrency[] GetCurrencies() {
        return new VirtualCurrency[]{
            EGGS_CURRENCY
        };
    }

    public VirtualGood[] GetGoods() {
        return new VirtualGood[] {
            NO_ADS_LTVG
        };
    }

    public VirtualCurrencyPack[] GetCurrencyPacks() {
        return new VirtualCurrencyPack[] {
      
        };
    }

    public VirtualCategory[] GetCategories() {
        return new VirtualCategory[] {
            GENERAL_CATEGORY
        };
    }
}
