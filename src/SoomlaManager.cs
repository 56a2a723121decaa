/*
 * Owns the game's Soomla session: a singleton MonoBehaviour that initialises SoomlaStore with
 * InAppAssets in Start, then subscribes its own handlers to StoreEvents. Purchase, price and
 * balance helpers look items up in StoreInfo, with Goods[0] as the no-ads good. When that good's
 * balance changes, or a restore succeeds, the balance is copied to APIConsts.IsRemovedAds; only
 * the balance path also sets adsRemoveFinish and raises OnRemoveAdsFinished.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;
using System;
using System.Collections.Generic;

public class SoomlaManager : MonoBehaviour {
	public enum VirtualG
	{
		NO_ADS_LTVG
	}
	private static SoomlaManager _instance = null;
	public static SoomlaManager Instance
	{
		get {return _instance;}
	}
	
	/// <summary>
	/// Checked first by every store method; when false, Start skips initialisation and the helpers
	/// return early with -1, an empty string or nothing.
	/// </summary>
	private bool isUseSoomla = true;
	/// <summary>
	/// Map the int index passed to the buy and price helpers to a Soomla item ID; an index outside
	/// the array throws, which the helper's catch logs.
	/// </summary>
	string[] CurrencyPacks = new string[0];
	string[] GoodsID = new string[0];
	
	public int[] GoodItemAmout = new int[0];
	
	/// <summary>
	/// Set only by the no-ads balance handler, so IsRemoveAds reports that a change arrived this
	/// session, not the stored balance.
	/// </summary>
	private bool adsRemoveFinish = false;
	
	public delegate void RemoveAdsHandler();
	/// <summary>
	/// Raised after APIConsts.IsRemovedAds is updated, so listeners read the new value.
	/// </summary>
	public event RemoveAdsHandler OnRemoveAdsFinished;

	void Awake()
	{
		// A later duplicate destroys its whole GameObject and the first instance stays.
		if (_instance != null && _instance != this) 
		{
			Destroy (this.gameObject);
			return;
		}
		_instance = this;
	}
	void Start () {
		
		try{
			if(!isUseSoomla)
				return;
			// The catalogue is registered before handlers attach; a failure in either is logged as
			// an error.
			SoomlaStore.Initialize (new InAppAssets ());
			
			
			RegisterEvent();
		}catch(Exception e){
			Debug.LogError (e.Message);
		}
	}
	
	
	
	
	public void GiveItem(int amount)
	{
		try
		{
			if(!isUseSoomla)
				return;
			// Adds amount to the first catalogue currency, which InAppAssets makes EGGS_CURRENCY.
			StoreInventory.GiveItem (StoreInfo.Currencies [0].ItemId , amount);
		}catch(Exception e)
		{
			Debug.Log (e.Message);
		}
	}
	
	public void BuyItemWithCurrency(int id)
	{
		try
		{
			if(!isUseSoomla)
				return;
			// Find returns null when no pack matches, so reading ItemId then throws and is logged.
			VirtualCurrencyPack pack = StoreInfo.CurrencyPacks.Find(item => item.ID == CurrencyPacks[id]);
			StoreInventory.BuyItem(pack.ItemId);
		}catch(Exception e)
		{
			Debug.Log (e.Message);
		}
	}
	public string GetItemPricezWithCurrency(int id)
	{
		try
		{
			if(!isUseSoomla)
				return string.Empty;
			VirtualCurrencyPack pack = StoreInfo.CurrencyPacks.Find(item => item.ID == CurrencyPacks[id]);
			// Two decimals, so 2.5 becomes "2.50"; a pack not bought through the market fails the
			// cast.
			string price = ((PurchaseWithMarket)pack.PurchaseType).MarketItem.Price.ToString("0.00");
			return price;
		}catch(Exception e)
		{
			Debug.Log (e.Message);
		}
		return string.Empty;
	}
	
	/// <summary>
	/// -1 means Soomla is off or the lookup failed.
	/// </summary>
	public int GetItemAmount(int id)
	{
		try
		{
			if(!isUseSoomla)
				return -1;
			VirtualCurrencyPack pack = StoreInfo.CurrencyPacks.Find(item => item.ID == CurrencyPacks[id]);
			int amount = pack.CurrencyAmount;
			return amount;
		}catch(Exception e)
		{
			Debug.Log (e.Message);
		}
		return -1;
	}
	
	public int GetBalance()
	{
		try
		{
			if(!isUseSoomla)
				return -1;
			return StoreInfo.Currencies [0].GetBalance();
		}catch(Exception e)
		{
			Debug.Log (e.Message);
		}
		return -1;
	}
	
	public void BuyItemWithGoods(int id)
	{
		try
		{
			if(!isUseSoomla)
				return;
			VirtualGood good = StoreInfo.Goods.Find(item => item.ID == GoodsID[id]);
			StoreInventory.BuyItem(good.ItemId);
		}catch(Exception e)
		{
			Debug.Log (e.Message);
		}
	}


	/// <summary>
	/// Starts the market purchase; success arrives later through onGoodBalanceChanged, not as a
	/// return value.
	/// </summary>
	public void RemoveAds()
	{
		try
		{
			if(!isUseSoomla)
				return;
			VirtualGood good = StoreInfo.Goods [0];
			StoreInventory.BuyItem(good.ItemId);
		}catch(Exception e)
		{
			Debug.Log (e.Message);
		}
	}
	
	public bool IsRemoveAds()
	{
		return adsRemoveFinish;
	}
	
	public void RestorePurchases()
	{
		try{
			if(!isUseSoomla)
				return;
			Debug.Log ("RestorePurchases");
			// Results arrive in onRestoreTransactionsFinished.
			SoomlaStore.RestoreTransactions();
		}catch(Exception e){
			Debug.Log(e.Message);
		}
	}
	
	
	
	/// <summary>
	/// Called once from Start; each further call would attach a second set of handlers.
	/// </summary>
	private void RegisterEvent()
	{
		try
		{
			if(!isUseSoomla)
				return;
			StoreEvents.OnMarketPurchase += onMarketPurchase;
			StoreEvents.OnMarketRefund += onMarketRefund;
			StoreEvents.OnItemPurchased += onItemPurchased;
			StoreEvents.OnGoodEquipped += onGoodEquipped;
			StoreEvents.OnGoodUnEquipped += onGoodUnequipped;
			StoreEvents.OnGoodUpgrade += onGoodUpgrade;
			StoreEvents.OnBillingSupported += onBillingSupported;
			StoreEvents.OnBillingNotSupported += onBillingNotSupported;
			StoreEvents.OnMarketPurchaseStarted += onMarketPurchaseStarted;
			StoreEvents.OnItemPurchaseStarted += onItemPurchaseStarted;
			StoreEvents.OnUnexpectedErrorInStore += onUnexpectedErrorInStore;
			StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
			StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
			StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
			StoreEvents.OnRestoreTransactionsStarted += onRestoreTransactionsStarted;
			StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
			StoreEvents.OnIabServiceStarted += onIabServiceStarted;
			StoreEvents.OnIabServiceStopped += onIabServiceStopped;
		}catch(Exception e){
			Debug.Log (e.Message);
		}
	}
	
	public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded)
	{
		try
		{
			Debug.Log ("virtualCurrency:"+virtualCurrency.ID+"\nbalance: "+balance + "\n amountAdded" + amountAdded);
		}catch(Exception e){
			Debug.Log (e.Message);
		}
	}
	
	public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded)
	{
		try{
			Debug.Log ("VirtualGood:"+good.ID+"\nbalance: "+balance + "\n amountAdded:" + amountAdded);
			// Only the no-ads good changes ad state; other goods are only logged.
			if(good.ID == StoreInfo.Goods[0].ItemId)
			{
				// A lifetime good's balance is 1 once owned and 0 otherwise.
				APIConsts.IsRemovedAds = StoreInfo.Goods [0].GetBalance();
				adsRemoveFinish = true;
				// Skips raising the event when nothing subscribed.
				if(OnRemoveAdsFinished != null){
					OnRemoveAdsFinished();
				}
			}
		}catch(Exception e){
			Debug.Log (e.Message);
		}
	}
	
	/** Event Handlers **/
	public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{
	}
	
	public void onMarketRefund(PurchasableVirtualItem pvi)
	{
	}
	
	public void onItemPurchased(PurchasableVirtualItem pvi, string payload)
	{
	}
	
	
	public void onGoodEquipped(EquippableVG good)
	{
	}
	public void onGoodUnequipped(EquippableVG good)
	{
	}
	
	public void onGoodUpgrade(VirtualGood good, UpgradeVG currentUpgrade)
	{
		
	}
	
	public void onBillingSupported()
	{
	}
	public void onBillingNotSupported()
	{
	}
	
	public void onMarketPurchaseStarted(PurchasableVirtualItem pvi)
	{
	}
	
	public void onItemPurchaseStarted(PurchasableVirtualItem pvi)
	{
		
	}
	
	public void onMarketPurchaseCancelled(PurchasableVirtualItem pvi)
	{
	}
	
	public void onUnexpectedErrorInStore(string message)
	{
	}
	
	public void onRestoreTransactionsStarted()
	{
		
	}
	
	public void onRestoreTransactionsFinished(bool success)
	{
		// A failed restore leaves the flag unchanged; this path never sets adsRemoveFinish or
		// raises OnRemoveAdsFinished.
		if (success) {
			APIConsts.IsRemovedAds = StoreInfo.Goods[0].GetBalance();
		}
	}
	
	public void onSoomlaStoreInitialized()
	{
	}
	
	public void onIabServiceStarted() {
	}
	
	public void onIabServiceStopped() {
	}
}
