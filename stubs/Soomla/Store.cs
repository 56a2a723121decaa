/*
 * Stand-in for the Soomla store library and the billing service behind it, which are not here.
 * The catalogue and balances live in memory. A purchase through the market asks Billing, which
 * answers unpaid: nothing is charged and no balance changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public abstract class VirtualItem
	{
		public string Name, Description, ItemId;
		int balance;
		protected VirtualItem(string name, string description, string itemId)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
		}
		public string ID { get { return ItemId; } }
		public int GetBalance() { return balance; }
		internal int Add(int amount) { return balance += amount; }
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public class VirtualCategory
	{
		public string Name;
		public List<string> GoodItemIds;
		public VirtualCategory(string name, List<string> goodItemIds)
		{
			Name = name;
			GoodItemIds = goodItemIds;
		}
	}

	public abstract class PurchaseType { }

	public class MarketItem
	{
		public string ProductId;
		public double Price;
	}

	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket(string productId, double price) { MarketItem = new MarketItem { ProductId = productId, Price = price }; }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId)
		{
			PurchaseType = purchaseType;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class EquippableVG : LifetimeVG
	{
		public EquippableVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class UpgradeVG : LifetimeVG
	{
		public UpgradeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
		{
			CurrencyAmount = currencyAmount;
		}
	}

	public static class StoreInfo
	{
		public static List<VirtualCurrency> Currencies = new List<VirtualCurrency>();
		public static List<VirtualCurrencyPack> CurrencyPacks = new List<VirtualCurrencyPack>();
		public static List<VirtualGood> Goods = new List<VirtualGood>();

		internal static VirtualItem Find(string itemId)
		{
			VirtualItem item = Currencies.Cast<VirtualItem>().Concat(CurrencyPacks).Concat(Goods).FirstOrDefault(i => i.ItemId == itemId);
			if (item == null) throw new Exception("No virtual item with id " + itemId);
			return item;
		}
	}

	/// <summary>The billing service's answer to a market purchase, by product id: unpaid.</summary>
	public static class Billing
	{
		public static Func<string, bool> Pay = productId => false;
	}

	public static class SoomlaStore
	{
		public static void Initialize(IStoreAssets assets)
		{
			StoreInfo.Currencies = assets.GetCurrencies().ToList();
			StoreInfo.CurrencyPacks = assets.GetCurrencyPacks().ToList();
			StoreInfo.Goods = assets.GetGoods().ToList();
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}

		public static void RestoreTransactions()
		{
			StoreEvents.OnRestoreTransactionsStarted?.Invoke();
			StoreEvents.OnRestoreTransactionsFinished?.Invoke(true);
		}
	}

	public static class StoreInventory
	{
		public static void GiveItem(string itemId, int amount)
		{
			VirtualItem item = StoreInfo.Find(itemId);
			int balance = item.Add(amount);
			if (item is VirtualCurrency currency) StoreEvents.OnCurrencyBalanceChanged?.Invoke(currency, balance, amount);
			if (item is VirtualGood good) StoreEvents.OnGoodBalanceChanged?.Invoke(good, balance, amount);
		}

		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = (PurchasableVirtualItem)StoreInfo.Find(itemId);
			PurchaseWithMarket market = (PurchaseWithMarket)item.PurchaseType;
			StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
			if (!Billing.Pay(market.MarketItem.ProductId))
			{
				Debug.Log("[store] " + itemId + ": not paid");
				StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
				return;
			}
			StoreEvents.OnMarketPurchase?.Invoke(item, "", new Dictionary<string, string>());
			GiveItem(itemId, 1);
			StoreEvents.OnItemPurchased?.Invoke(item, "");
		}
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketRefund, OnMarketPurchaseStarted, OnItemPurchaseStarted, OnMarketPurchaseCancelled;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<EquippableVG> OnGoodEquipped, OnGoodUnEquipped;
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade;
		public static Action OnBillingSupported, OnBillingNotSupported, OnRestoreTransactionsStarted, OnSoomlaStoreInitialized, OnIabServiceStarted, OnIabServiceStopped;
		public static Action<string> OnUnexpectedErrorInStore;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged;
		public static Action<bool> OnRestoreTransactionsFinished;
	}
}
