/*
 * Stand-in for the Revmob ad service, which is not here: a session started with the app ids gives
 * banners and full-screen ads that print what they do instead of showing.
 */
using System.Collections.Generic;
using UnityEngine;

public class RevMob
{
	RevMob() { }

	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		Debug.Log("[ads] Revmob session started for " + string.Join(", ", appIds.Values));
		return new RevMob();
	}

	public RevMobBanner CreateBanner(AdPosition position, int width, int height)
	{
		RevMobBanner banner = new RevMobBanner { what = "banner " + width + "x" + height + " at " + position };
		Debug.Log("[ads] Revmob " + banner.what + " loaded");
		return banner;
	}

	public RevMobFullscreen CreateFullscreen()
	{
		Debug.Log("[ads] Revmob full screen loaded");
		return new RevMobFullscreen();
	}
}

public class RevMobBanner
{
	internal string what;
	public void Show() { Debug.Log("[ads] Revmob " + what + " shown"); }
	public void Hide() { Debug.Log("[ads] Revmob " + what + " hidden"); }
}

public class RevMobFullscreen
{
	bool loaded = true;

	public void Show()
	{
		if (!loaded) return;
		loaded = false;
		Debug.Log("[ads] Revmob full screen shown");
	}
}
