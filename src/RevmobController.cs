/*
 * Passes game calls to Revmob. InitAds must run first: it starts the session with the app ids,
 * which AdsManager may overwrite from the server's config. Banner and full-screen calls before
 * that do nothing. Each call logs an exception's message and swallows the exception, so callers
 * never see a failure.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RevmobController : MonoBehaviour
{
	public Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string>()
	{
		{"Android", "YOUR_REVMOB_APP_ID"}
	};

	private RevMob revmob;
	private RevMobBanner banner;
	private RevMobFullscreen fullscreen;

	public void InitAds()
	{
		try
		{
			revmob = RevMob.Start(REVMOB_APP_IDS, gameObject.name);
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}

	public void ShowBanner(AdPosition position, int width, int height){
		try{
			if(revmob == null){
				return;
			}
			if(banner == null){
				banner = revmob.CreateBanner(position, width, height);
			}
			banner.Show();
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}

	public void HideBanner(){
		try{
			if(banner != null){
				banner.Hide();
			}
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}

	public void CreateFullscreen(){
		try{
			if(revmob != null){
				fullscreen = revmob.CreateFullscreen();
			}
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}

	public void ShowFullscreen(){
		try{
			if(fullscreen != null){
				fullscreen.Show();
			}
		}
		catch(Exception ex)
		{
			Debug.Log(ex.Message);
		}
	}
}
