/*
 * Stand-in for the StartApp ad service, which is not here: it prints what an ad does instead of
 * showing it. A full-screen ad shows once loaded, and stays until the back key closes it.
 */
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { AUTOMATIC }

		static bool loaded, showing;

		public static void InitID(string developerId, string applicationId) { }

		public static void init() { Debug.Log("[ads] StartApp started"); }

		public static void addBanner(BannerType type, AdPosition position) { Debug.Log("[ads] StartApp banner at " + position + " shown"); }

		public static void removeBanner(AdPosition position) { Debug.Log("[ads] StartApp banner at " + position + " hidden"); }

		public static void loadAd()
		{
			loaded = true;
			Debug.Log("[ads] StartApp full screen loaded");
		}

		public static void showAd()
		{
			if (!loaded) return;
			loaded = false;
			showing = true;
			Debug.Log("[ads] StartApp full screen shown");
		}

		public static bool onBackPressed(string gameObjectName)
		{
			if (!showing) return false;
			showing = false;
			Debug.Log("[ads] StartApp full screen closed");
			return true;
		}
	}
}
