/*
 * Passes game calls to the ad service. InitAds must run first, and it sets the account IDs before
 * calling init. Banner and full-screen calls come after that. Each call logs an exception's
 * message and swallows the exception, so callers never see a failure.
 */
using UnityEngine;
using System;
using StartApp;

public class StartAppController : MonoBehaviour
{
	public  string developerId = "YOUR_DEVELOPER_ID";
	public  string applicationId="YOUR_APPLICATION_ID";
	

	public void InitAds()
	{
		try
		{
			StartAppWrapper.InitID(developerId, applicationId);
			StartAppWrapper.init();	
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}

	public void ShowBanner(AdPosition position, StartAppWrapper.BannerType type=StartAppWrapper.BannerType.AUTOMATIC){
		try{
			StartAppWrapper.addBanner(type,position);
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}
	
	/// <summary>
	/// The default is TOP_LEFT, so a banner shown at another position needs that position passed
	/// here to remove it.
	/// </summary>
	public void HideBanner(AdPosition position = AdPosition.TOP_LEFT){
		try{
			StartAppWrapper.removeBanner(position);
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}

	public void ShowFullScreen(){
		try{

			StartAppWrapper.showAd();
			// Loads the next ad right after one is shown, so the following call has an ad ready.
			StartAppWrapper.loadAd();

		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}

	public  void CacheFullScreen(){
		try{
			StartAppWrapper.loadAd();
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}

	}
}
