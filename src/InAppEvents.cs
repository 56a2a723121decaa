/*
 * Subscribes a do-nothing handler to every Soomla StoreEvents event when an instance is
 * constructed. Each handler matches its event's delegate signature, so behaviour added here runs
 * alongside SoomlaManager's handlers for the same events. Subscriptions are never removed: each
 * extra instance adds another full set and stays referenced by the static events.
 */
using UnityEngine;
using Soomla.Store;
using System.Collections.Generic;
using Soomla;

public class InAppEvents{
	/// <summary>
	/// The only place subscriptions happen; constructing twice makes every event call these
	/// handlers twice.
	/// </summary>
	public InAppEvents()
	{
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

	/// <summary>
	/// currentUpgrade is the upgrade the good now holds.
	/// </summary>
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
	
	
	
	/// <summary>
	/// balance is the new total and amountAdded the change that produced it.
	/// </summary>
	public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded)
	{
	}
	
	public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded)
	{

	}
	
	public void onRestoreTransactionsStarted()
	{

	}
	
	/// <summary>
	/// success is the only result the store reports for a restore; it is ignored here.
	/// </summary>
	public void onRestoreTransactionsFinished(bool success)
	{
	}
	
	public void onSoomlaStoreInitialized()
	{

	}
	
	public void onIabServiceStarted() {
	}
	
	public void onIabServiceStopped() {
	}
}
