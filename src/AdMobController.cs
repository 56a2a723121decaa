/*
 * Passes game calls to AdMob through its banner and interstitial clients. AdsManager overwrites
 * the ad unit ids from the server's config before the first call. The interstitial is loaded by
 * CacheFullScreen and shown only once it has loaded. Each call logs an exception's message and
 * swallows the exception, so callers never see a failure.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdMobController : MonoBehaviour
{
	public Dictionary<string, string> ADMOB_APP_IDS = new Dictionary<string, string>()
	{
		{"AndroidBanner", "YOUR_ADMOB_BANNER_ID"},
		{"AndroidFullScreen", "YOUR_ADMOB_FULLSCREEN_ID"}
	};

	private IGoogleMobileAdsBannerClient banner;
	private IGoogleMobileAdsInterstitialClient interstitial;

	public void ShowBanner(AdPosition position, int width, int height){
		try{
			if(banner == null){
				banner = GoogleMobileAdsClientFactory.BuildBannerClient();
				banner.CreateBannerView(ADMOB_APP_IDS["AndroidBanner"], new AdSize(width, height), position);
				banner.LoadAd(new AdRequest());
			}
			banner.ShowBannerView();
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}

	public void HideBanner(){
		try{
			if(banner != null){
				banner.HideBannerView();
			}
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}

	public void CacheFullScreen(){
		try{
			if(interstitial == null){
				interstitial = GoogleMobileAdsClientFactory.BuildInterstitialClient();
				interstitial.CreateInterstitialAd(ADMOB_APP_IDS["AndroidFullScreen"]);
			}
			interstitial.LoadAd(new AdRequest());
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}

	public void ShowFullScreen(){
		try{
			if(interstitial != null && interstitial.IsLoaded()){
				interstitial.ShowInterstitial();
			}
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}
}
