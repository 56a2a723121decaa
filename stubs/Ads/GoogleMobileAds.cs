/*
 * Stand-in for the AdMob ad service and its platform clients, which are not here: one client for
 * banners and interstitials that prints what an ad does instead of showing it.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public int Width, Height;
		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public class AdRequest { }
}

namespace GoogleMobileAds
{
	internal static class GoogleMobileAdsClientFactory
	{
		internal static IGoogleMobileAdsBannerClient BuildBannerClient() { return new AdClient(); }
		internal static IGoogleMobileAdsInterstitialClient BuildInterstitialClient() { return new AdClient(); }
	}

	internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		string what = "";
		bool loaded;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			what = "banner " + adSize.Width + "x" + adSize.Height + " at " + position;
		}

		public void CreateInterstitialAd(string adUnitId)
		{
			what = "full screen";
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Say("loaded");
		}

		public bool IsLoaded() { return loaded; }
		public void ShowBannerView() { Say("shown"); }
		public void HideBannerView() { Say("hidden"); }
		public void DestroyBannerView() { Say("closed"); }

		public void ShowInterstitial()
		{
			if (!loaded) return;
			loaded = false;
			Say("shown");
		}

		public void DestroyInterstitial() { Say("closed"); }

		void Say(string state) { Debug.Log("[ads] AdMob " + what + " " + state); }
	}
}
