/*
 * Connects the game to the Soomla Profile social layer for one provider, Provider.FACEBOOK, to
 * post a high-score story, status updates and screenshots. Start subscribes to profile events
 * before initializing, and OnDestroy removes the same handlers. UpdateStory does nothing until
 * initialization has been reported. If the user is not logged in, it starts a login tagged with
 * fbStory, and OnLoginFinished calls UpdateStory again when that tag comes back.
 */
using UnityEngine;
using Soomla.Profile;

public class SocialProfileManager : MonoBehaviour {
    private bool isInit = false;
    Provider targetProvider = Provider.FACEBOOK;
    Soomla.Reward reward = new Soomla.BadgeReward("example_reward", "Example Social Reward");

    string fbStory = "FbStory";

	// Use this for initialization
	void Start () {
        // Handlers are attached before Initialize, so OnInitializedFinish is in place whenever the
        // initialized event fires.
        RegisterEvent();

        SoomlaProfile.Initialize();

        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
	}

    void RegisterEvent ()
    {
        ProfileEvents.OnSoomlaProfileInitialized += OnInitializedFinish;
        ProfileEvents.OnLoginFinished += OnLoginFinished;
        ProfileEvents.OnSocialActionFinished += OnSocialActionFinish;
    }

    void OnDestroy ()
    {
        ProfileEvents.OnSoomlaProfileInitialized -= OnInitializedFinish;
        ProfileEvents.OnLoginFinished -= OnLoginFinished;
        ProfileEvents.OnSocialActionFinished -= OnSocialActionFinish;
    }

    private void OnLoginFinished(UserProfile profile, string message)
    {
        // Only logins started by UpdateStory carry fbStory, so a login from Loggin, with an empty
        // payload, posts no story.
        if (message == fbStory) UpdateStory();
    }

    private void OnSocialActionFinish(Provider provider, SocialActionType type, string mes)
    {
    }

    private void OnInitializedFinish()
    {
        this.isInit = true;
    }

	// Update is called once per frame
	void Update () {
	
	}

    private static string ScreenShotName(int width, int height)
    {
        // Path under persistentDataPath made from the size and local time; 640 by 1136 gives
        // screen_640x1136_ followed by the timestamp and .png.
        return string.Format("{0}/screen_{1}x{2}_{3}.png",
                             Application.persistentDataPath,
                             width, height,
                             System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
    }

    private float timesW(float f)
    {
        // Scales a coordinate from a 640-wide layout to the screen; 320 on a 1080-wide screen
        // gives 540.
        return (float)(f / 640.0) * Screen.width;
    }

    private float timesH(float f)
    {
        // Same for height against 1136; 568 on a 1920-tall screen gives 960.
        return (float)(f / 1136.0) * Screen.height;
    }

    public void UploadScreenShoot(){

        SoomlaProfile.UploadCurrentScreenShot(
            this,
            targetProvider,
            "Awesome Test App of SOOMLA Profile!",
            "This a screenshot of the current state of SOOMLA's test app on my computer.",
            null, null);
    }

    public void UpdateStory(){

        // Before initialization is reported, the call is dropped and not queued.
        if (!isInit)
        {
            return;
        }

        //string name, string message, string caption, string description, string link, string pictureURL, string payload, Reward reward

        string sCaption = "Dynomite HighScore";
        string sDescription = "RALLARIA";//TEMPORARY DISABLE DESCRIPTION ON FACEBOOK SHARE STORY
        // APIConsts.highScore is the same value UpdateHighScore sends.
        string sMsg = "Wow!!! I got " + APIConsts.highScore + " score. So excited!!!";
        string sPictureURL = APIConsts.SHARE_PICTURE_URL;
        string sLink = APIConsts.ANDROID_RATE_LINK;

        if (SoomlaProfile.IsLoggedIn(targetProvider))
        {
            // fbStory is passed as the payload, and a null reward grants nothing.
            SoomlaProfile.UpdateStory(targetProvider, sMsg, sCaption, sDescription, sMsg, sLink, sPictureURL, fbStory, null);
        }
        else
        {
            // The story is posted only after OnLoginFinished sees fbStory return.
            SoomlaProfile.Login(targetProvider, fbStory, null);
        }


    }

    public void UpdateStatus(){
        // Passes the shared reward, so a completed status update can grant it.
        SoomlaProfile.UpdateStatus(
            targetProvider,
            "I LOVE SOOMLA ! http://www.soom.la",
            null,
            reward);
    }

    /// <summary>
    /// Empty payload, so OnLoginFinished posts no story afterwards.
    /// </summary>
    public void Loggin(){
        SoomlaProfile.Login(
            targetProvider,
            "",
            null);
    }

    public void Logout(){
        SoomlaProfile.Logout(targetProvider);
    }
}
