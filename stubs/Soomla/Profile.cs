/*
 * Stand-in for the Soomla profile library and the social sign-in service behind it, which are not
 * here: nobody is ever signed in, and nothing is posted.
 */
using System;
using UnityEngine;

namespace Soomla
{
	public abstract class Reward
	{
		public string ID, Name;
		protected Reward(string id, string name)
		{
			ID = id;
			Name = name;
		}
	}

	public class BadgeReward : Reward
	{
		public BadgeReward(string id, string name) : base(id, name) { }
	}
}

namespace Soomla.Profile
{
	public enum Provider { FACEBOOK }
	public enum SocialActionType { UPDATE_STATUS, UPDATE_STORY, UPLOAD_IMAGE }

	public class UserProfile { }

	public static class ProfileEvents
	{
		public static Action OnSoomlaProfileInitialized;
		public static Action<UserProfile, string> OnLoginFinished;
		public static Action<Provider, SocialActionType, string> OnSocialActionFinished;
	}

	public static class SoomlaProfile
	{
		public static void Initialize()
		{
			ProfileEvents.OnSoomlaProfileInitialized?.Invoke();
		}

		/// <summary>
		/// This stub always returns false, while Soomla answers from the provider's session.
		/// </summary>
		public static bool IsLoggedIn(Provider provider) { return false; }

		/// <summary>
		/// This stub only logs. Soomla would run the provider's sign-in and report the result
		/// through ProfileEvents.
		/// </summary>
		public static void Login(Provider provider, string payload, Reward reward)
		{
			Debug.Log("[profile] " + provider + ": no sign-in service, not signed in");
		}

		public static void Logout(Provider provider)
		{
			Debug.Log("[profile] " + provider + ": not signed in");
		}

		public static void UpdateStory(Provider provider, string message, string name, string caption, string description, string link, string pictureUrl, string payload, Reward reward)
		{
			NotPosted(provider, "story");
		}

		public static void UpdateStatus(Provider provider, string status, string payload, Reward reward)
		{
			NotPosted(provider, "status");
		}

		public static void UploadCurrentScreenShot(MonoBehaviour mb, Provider provider, string title, string message, string payload, Reward reward)
		{
			NotPosted(provider, "screenshot");
		}

		static void NotPosted(Provider provider, string what)
		{
			Debug.Log("[profile] " + provider + ": not signed in, " + what + " not posted");
		}
	}
}
