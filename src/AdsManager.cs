/*
 * Picks and drives ad networks from server settings during startup and play. Start subscribes to
 * the ads config and version responses and asks for the current version. A successful version
 * response compares version numbers and then calls InitAds, which asks for the ads config unless
 * ads are removed. The first successful config response runs CheckAds to initialize each network
 * some slot names. IsInitialized turns true on the error, removed-ads and config-arrival paths,
 * and the show, hide and cache methods do nothing until then. They cast the slot's integer to
 * AdsServer and dispatch to the matching controller.
 */
using UnityEngine;
using System.Collections;
using StartApp;

public class AdsManager : MonoBehaviour {

	/// <summary>
	/// Controllers assigned in the scene; Start only logs an error when one is missing and then
	/// carries on.
	/// </summary>
	public RevmobController mRevmobController;
	public AdMobController mAdmobController;
	public StartAppController mStartAppController;

	private D7DAPIController mAPI;
	private Ads mAdsServer;

	/// <summary>
	/// GameHelper waits for this before loading the main menu.
	/// </summary>
	public bool IsInitialized = false;

	// Use this for initialization
	void Start(){
		mAPI = GameHelper.Instance.userManager;
		if(mRevmobController == null || mAdmobController == null || mStartAppController == null || mAPI == null){
			Debug.LogError("missing reference");
		}

		// Handlers are attached before the version request is sent, so its response reaches
		// OnCurrentVersionDataArrived.
		mAPI.mAdServer.OnDataArrived += OnAdConfigDataArrived;
		mAPI.mCurrentVersion.OnDataArrived += OnCurrentVersionDataArrived;
		mAPI.InitData();

		GetVersion();
	}

	private void GetVersion(){
		mAPI.GetCurrentVersion();
	}

	/// <summary>
	/// Second step of startup: with ads removed it marks initialization done without contacting the
	/// server; otherwise it queues the ads config request, whose response goes to
	/// OnAdConfigDataArrived.
	/// </summary>
	public void InitAds(){
		try{
			if(mAPI == null){
				return;
			}

			if(APIConsts.IsRemovedAds == APIConsts.TRUE){
				IsInitialized = true;
				return;
			}
			mAPI.GetAdsConfig();
		}
		catch(System.Exception ex){
			Debug.LogError(ex.Message);
		}
	}

	public void OnAdConfigDataArrived(WWW request){
		// CheckAds runs only for the first successful response; a failed or later response just
		// marks initialization done so startup can continue.
		if(string.IsNullOrEmpty(request.error) && !IsInitialized){
			StartCoroutine(CheckAds());
		}
		IsInitialized = true;
	}

	public void OnCurrentVersionDataArrived(WWW request){
		// Versions are compared as integers: server "12" against local "11" gives 11 < 12 and
		// flags an update. Text that does not parse counts as 0.
		if(string.IsNullOrEmpty(request.error) && !IsInitialized){
			string gameVersion = APIConsts.GAME_VERSION_DEFAULT_ANDROID;
			int serverVersion = 0;
			int thisVersion = 0;
			int.TryParse(GameHelper.Instance.userManager.mCurrentVersion.Data.VersionNo, out serverVersion);
			int.TryParse(gameVersion, out thisVersion);
			if(thisVersion < serverVersion){
				GameConst.isOutUpdate = true;
			}

			InitAds();
		}
		else{
			// A failed version request skips the ads config request entirely and lets startup
			// continue.
			IsInitialized = true;
		}
	}
	/// <summary>
	/// Initializes every network named by at least one slot, so banner on ADMOB and fullscreen on
	/// STARTAPP initializes both. All work runs before the single zero-second yield.
	/// </summary>
	IEnumerator CheckAds(){
		try{
			if(mAPI.mAdServer.Data.BannerType == (int)AdsServer.ADMOB ||
				mAPI.mAdServer.Data.LinkType == (int)AdsServer.ADMOB ||
				mAPI.mAdServer.Data.FullscreenType == (int)AdsServer.ADMOB ||
				mAPI.mAdServer.Data.PopupType == (int)AdsServer.ADMOB){
				InitAds(AdsServer.ADMOB);
			}

			if(mAPI.mAdServer.Data.BannerType == (int)AdsServer.REVMOD ||
				mAPI.mAdServer.Data.LinkType == (int)AdsServer.REVMOD ||
				mAPI.mAdServer.Data.FullscreenType == (int)AdsServer.REVMOD ||
				mAPI.mAdServer.Data.PopupType == (int)AdsServer.REVMOD){
				InitAds(AdsServer.REVMOD);
			}

			if(mAPI.mAdServer.Data.BannerType == (int)AdsServer.STARTAPP ||
				mAPI.mAdServer.Data.LinkType == (int)AdsServer.STARTAPP ||
				mAPI.mAdServer.Data.FullscreenType == (int)AdsServer.STARTAPP ||
				mAPI.mAdServer.Data.PopupType == (int)AdsServer.STARTAPP){
				InitAds(AdsServer.STARTAPP);
			}

			IsInitialized = true;
		}
		catch(System.Exception ex){
			Debug.LogError(ex.Message);
		}
		yield return new WaitForSeconds(0f);
	}

	/// <summary>
	/// Server keys replace the controller's IDs only when they are not equal to the empty string.
	/// The ADMOB case only sets IDs and makes no InitAds call on its controller, unlike the other
	/// two networks.
	/// </summary>
	void InitAds(AdsServer adserver){
		Debug.Log("Init " + adserver.ToString());
		try{
			switch(adserver)
			{
			case AdsServer.ADMOB:
				if(mAPI.mCurrentVersion.Data.AdmobBannerKey != string.Empty){
					mAdmobController.ADMOB_APP_IDS["AndroidBanner"] = mAPI.mCurrentVersion.Data.AdmobBannerKey;
					mAdmobController.ADMOB_APP_IDS["AndroidFullScreen"] = mAPI.mCurrentVersion.Data.AdmobFullScreenKey;
				}
				break;
			case AdsServer.REVMOD:
				if(mAPI.mCurrentVersion.Data.RevmobKey != string.Empty){
					mRevmobController.REVMOB_APP_IDS["Android"] = mAPI.mCurrentVersion.Data.RevmobKey;
				}
				mRevmobController.InitAds();
				break;
			case AdsServer.STARTAPP:
				if(mAPI.mCurrentVersion.Data.StartAppAppKey != string.Empty){
					mStartAppController.applicationId = mAPI.mCurrentVersion.Data.StartAppAppKey;
					mStartAppController.developerId = mAPI.mCurrentVersion.Data.StartAppDevKey;
				}
				mStartAppController.InitAds();
				break;
			default:
				mRevmobController.InitAds();
				break;
			}
		}
		catch(System.Exception ex){
			Debug.LogError(ex.Message);
		}
	}

	public void ShowBanner(AdPosition pos, int w, int h){
		try{
			if(APIConsts.IsRemovedAds == APIConsts.TRUE){
				return;
			}

			if(!IsInitialized){
				return;
			}

			// A negative BannerType, such as the -1 that Ads starts with, falls back to ADMOB.
			if(mAPI == null || mAPI.mAdServer.Data.BannerType < 0){
				ShowBanner(AdsServer.ADMOB, pos, w, h);
			}
			else{
				ShowBanner((AdsServer)mAPI.mAdServer.Data.BannerType, pos, w, h);
			}
		}
		catch(System.Exception ex){
			Debug.LogError(ex.Message);
		}
	}

	/// <summary>
	/// NONE shows nothing and a value with no case goes to Revmob. StartApp ignores width and
	/// height and uses automatic banner sizing.
	/// </summary>
	void ShowBanner(AdsServer adserver, AdPosition pos, int w, int h){

		try{
			Debug.Log("Show banner " + adserver.ToString());
			switch(adserver)
			{
			case AdsServer.NONE:
				break;
			case AdsServer.ADMOB:
				mAdmobController.ShowBanner(pos, w, h);
				break;
			case AdsServer.REVMOD:
				mRevmobController.ShowBanner(pos, w, h);
				break;
			case AdsServer.STARTAPP:
				mStartAppController.ShowBanner(pos, StartApp.StartAppWrapper.BannerType.AUTOMATIC);
				break;
			default:
				mRevmobController.ShowBanner(pos, w, h);
				break;
			}
		}
		catch(System.Exception ex){
			Debug.LogError(ex.Message);
		}
	}

	/// <summary>
	/// Unlike the show methods this has no removed-ads check and no fallback for a negative
	/// BannerType; the stored integer is cast as it is.
	/// </summary>
	public void HideBanner(AdPosition pos = AdPosition.TOP){
		try{
			if(!IsInitialized){
				return;
			}

			HideBanner((AdsServer)mAPI.mAdServer.Data.BannerType, pos);
		}
		catch(System.Exception ex){
			Debug.LogError(ex.Message);
		}
	}

	void HideBanner(AdsServer adserver, AdPosition pos){
		Debug.Log("Hide banner " + adserver.ToString());
		switch(adserver)
		{
		case AdsServer.NONE:
			break;
		case AdsServer.ADMOB:
			mAdmobController.HideBanner();
			break;
		case AdsServer.REVMOD:
			mRevmobController.HideBanner();
			break;
		case AdsServer.STARTAPP:
			mStartAppController.HideBanner(pos);
			break;
		default:
			mRevmobController.HideBanner();
			break;
		}
	}

	/// <summary>
	/// Asks the configured fullscreen network's controller to cache a fullscreen ad (Revmob creates
	/// one instead).
	/// </summary>
	public void CacheFullScreen(){
		if(APIConsts.IsRemovedAds == APIConsts.TRUE){
			return;
		}

		if(!IsInitialized){
			return;
		}

		CacheFullScreen((AdsServer)mAPI.mAdServer.Data.FullscreenType);
	}

	public void CacheFullScreen(AdsServer adserver){
		try{
			switch(adserver)
			{
			case AdsServer.NONE:
				break;
			case AdsServer.ADMOB:
				mAdmobController.CacheFullScreen();
				break;
			case AdsServer.REVMOD:
				mRevmobController.CreateFullscreen();
				break;
			case AdsServer.STARTAPP:
				mStartAppController.CacheFullScreen();
				break;
			// A value with no case does nothing here, whereas the show and hide dispatchers fall
			// back to Revmob.
			default:
				break;
			}
		}
		catch(System.Exception ex){
			Debug.LogError(ex.Message);
		}
	}

	public void ShowFullScreen(){
		try{
			if(APIConsts.IsRemovedAds == APIConsts.TRUE){
				return;
			}

			if(!IsInitialized){
				return;
			}

			// The top banner is hidden before the fullscreen ad is shown.
			HideBanner(AdPosition.TOP);

			// Here a negative setting or a missing mAPI falls back to REVMOD, not ADMOB as for
			// banners.
			if(mAPI == null || mAPI.mAdServer.Data.FullscreenType < 0){
				ShowFullScreen(AdsServer.REVMOD);
			}
			else{
				ShowFullScreen((AdsServer)mAPI.mAdServer.Data.FullscreenType);
			}
		}
		catch(System.Exception ex){
			Debug.LogError(ex.Message);
		}
	}

	public void ShowFullScreen(AdsServer adserver){
		try{
			Debug.Log("Show Full Screen " + adserver.ToString());
			switch(adserver)
			{
			case AdsServer.NONE:
				break;
			case AdsServer.ADMOB:
				mAdmobController.ShowFullScreen();
				break;
			case AdsServer.REVMOD:
				mRevmobController.ShowFullscreen();
				break;
			case AdsServer.STARTAPP:
				mStartAppController.ShowFullScreen();
				break;
			default:
				mRevmobController.ShowFullscreen();
				break;
			}
		}
		catch(System.Exception ex){
			Debug.LogError(ex.Message);
		}
	}
}
