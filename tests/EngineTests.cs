/*
 * Drives single scripts and static helpers inside the test process, moving time with
 * EngineHost.Frame and EngineHost.Run and checking what they print or store. Each test gets a
 * reset engine, a fresh temporary folder as persistentDataPath, and Console output captured in
 * log. Dispose gives Console back and resets the engine again, so nothing a test built or changed
 * in EngineHost carries over. Tests that change a static switch, such as the payer or the Amazon
 * flag, put it back in a finally block for the same reason.
 */
using System;
using System.IO;
using System.Linq;
using Soomla.Store;
using StartApp;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs that are public calls on components no scene makes, rules of the scripts' static code, and
/// the paid store, in this process on the engine stand-in. They share the engine, so they run one at a time.
/// </summary>
[Collection("engine")]
public class EngineTests : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own folder for saved prefs
	/// and server files.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "game-engine-" + Guid.NewGuid().ToString("N"));

	public EngineTests()
	{
		EngineHost.Reset();
		Directory.CreateDirectory(dir);
		Application.persistentDataPath = dir;
		// From here on, everything the scripts print lands in log, which the asserts search.
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		EngineHost.Reset();
	}

	/// <summary>
	/// Adds a component to a new object of the given name; tests that rely on its start-up code run
	/// a frame first, as the social and store tests do.
	/// </summary>
	static T Make<T>(string name = "test") where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	[Fact]
	public void Shop_Paid_StoresTheFlagRaisesRemoveAdsFinishedAndClosesTheShop_InBothScenes()
	{
		// Every purchase counts as paid during this run; the finally block puts back a payer that
		// refuses, so later tests see purchases fail.
		Billing.Pay = productId => true;
		try
		{
			// Buys ad removal once from the main-menu shop and once from the in-game pause shop,
			// checking the screen after each.
			Host.Run(dir, new StringReader("wait 2\nclick MainMenu.OnShopBtnClicked\nclick MenuShop.OnRemoveAdsBtnClicked\nscreen\n"
				+ "click MainMenu.OnNewGameBtnClicked\nclick MenuSelectGameMode.OnCreateNewGameClicked\nwait 1\nclick IngameHUDMenuController.OnPauseButtonClicked\n"
				+ "click IngameMainMenuController.OnShopButtonClicked\nclick IngameMenuShopController.OnRemoveAdsBtnClicked\nscreen\n"));
		}
		finally { Billing.Pay = productId => false; }
		// Splitting at each "> screen" prompt makes screens[1] and screens[2] the output of the
		// first and second screen commands.
		string[] screens = log.ToString().Split("> screen\n");
		Assert.StartsWith("scene: MainMenu\nmenu: MainMenu\n", screens[1]);
		Assert.StartsWith("scene: ActionPhase\nmenu: IngameMainMenuController\n", screens[2]);
		Assert.True(SoomlaManager.Instance.IsRemoveAds());
		// The string saved under REMOVED_ADS is empty rather than missing, which is the same
		// result the secrets test gets when it sets the value directly.
		Assert.Equal("", PlayerPrefs.GetString(APIConsts.REMOVED_ADS, "unset"));
	}

	/// <summary>
	/// Puts a server-call component on an object named API into the userManager of a GameHelper on
	/// an inactive holder, then runs one frame before handing it back.
	/// </summary>
	static D7DAPIController Api()
	{
		GameObject holder = new GameObject("GameHelper");
		holder.SetActive(false);
		D7DAPIController api = holder.AddComponent<GameHelper>().userManager = Scenes.ServerCalls(new GameObject("API"));
		EngineHost.Frame();
		return api;
	}

	[Fact]
	public void ServerCalls_RunTheQueuedTaskAfterItsToken_AndHandAFailedTokenToThatTasksListeners()
	{
		// A local GameServer keeps its users in server-store.json inside the test folder, which is
		// how the posted name is checked.
		GameServer server = GameServer.Start(dir);
		APIConsts.SERVER_URL = server.Url;
		D7DAPIController api = Api();
		APIConsts.userName = "Bob";
		api.CreateUserInServer(APIConsts.deviceid, APIConsts.userName);
		EngineHost.Run(1);
		Assert.Equal(1, api.mUserInfo.Data.ID);
		Assert.Contains("\"username\":\"Bob\"", File.ReadAllText(Path.Combine(dir, "server-store.json")));

		// With nothing listening at the new address the next request fails, and the error reaches
		// the listener added to the top-high-score request.
		APIConsts.SERVER_URL = GameServer.FreeAddress();
		WWW answer = null;
		api.mTopHighScore.OnDataArrived += request => answer = request;
		api.GetTopHighScore();
		EngineHost.Run(1);
		Assert.Contains("Connection refused", answer.error);
		server.Stop();
	}

	[Fact]
	public void SavedSecrets_ThePlaceholderKeyStoresNothing_AndAGeneratedKeyRoundTrips()
	{
		APIConsts.IsRemovedAds = 1;
		APIConsts.GoldTotal = 500;
		Assert.Equal("", PlayerPrefs.GetString(APIConsts.REMOVED_ADS, "unset"));
		Assert.Equal(0, APIConsts.IsRemovedAds);
		Assert.Equal(0, APIConsts.GoldTotal);

		string key, iv;
		Utils.GenerateKeyIV(out key, out iv);
		Assert.Equal(44, key.Length);
		Assert.Equal(24, iv.Length);
		string secret = Utils.Encrypt("12345", key, iv);
		Assert.Equal(24, secret.Length);
		// Decrypt gives the text back padded with zero characters, which TrimEnd strips before the
		// compare.
		Assert.Equal("12345", Utils.Decrypt(secret, key, iv).TrimEnd('\0'));
	}

	[Fact]
	public void InternetCheck_IsAvailableWhenThePingAnswers_AndNotAfterTwoSecondsWithout()
	{
		// Two checkers run side by side: the loopback ping answers well inside 1.5 seconds, while
		// the one with an empty address is reported missing only after its two-second wait, hence
		// the extra second.
		InternetChecker checker = Make<InternetChecker>();
		checker.pingAddress = "127.0.0.1";
		InternetChecker silent = Make<InternetChecker>();
		silent.pingAddress = "";
		EngineHost.Run(1.5f);
		Assert.Equal(InternetChecker.InternetStatus.Available, checker.mInternetStatus);
		Assert.DoesNotContain("No Internet connection", log.ToString());
		EngineHost.Run(1);
		Assert.Equal(InternetChecker.InternetStatus.NotAvailable, silent.mInternetStatus);
		Assert.Contains("No Internet connection 222222", log.ToString());
	}

	[Fact]
	public void SocialProfile_AStoryBeforeInitialisingDoesNothing_AfterItAsksForALogin()
	{
		// Before any frame has run, UpdateStory prints nothing; after one frame it tries to sign
		// in and reports that no sign-in service exists.
		SocialProfileManager social = Make<SocialProfileManager>();
		social.UpdateStory();
		Assert.DoesNotContain("[profile]", log.ToString());
		EngineHost.Frame();
		social.UpdateStory();
		Assert.Contains("[profile] FACEBOOK: no sign-in service, not signed in", log.ToString());
		social.UpdateStatus();
		social.UploadScreenShoot();
		social.Logout();
		Assert.Contains("status not posted", log.ToString());
		Assert.Contains("screenshot not posted", log.ToString());
	}

	[Fact]
	public void Particles_CloneWithLayerAndOrder_PlayAndGoAfterTheDelay_OrAllAtOnce()
	{
		ParticleManager manager = Make<ParticleManager>();
		GameObject system = new GameObject("Sparks");
		system.AddComponent<Renderer>();
		system.AddComponent<ParticleSystem>();
		EngineHost.MarkPrefab(system);
		// The clone comes from the marked prefab at the given position, with the sorting layer and
		// order set and playing. With a one-second life it still exists at 0.9 s and is gone by
		// 1.1 s; comparing with null, as Unity objects allow, tells whether it was destroyed.
		GameObject sparks = manager.CloneParticle(system, new Vector3(1, 2, 3), "FX", 4, 1f);
		Assert.Equal(2f, sparks.transform.position.y);
		Assert.Equal("FX", sparks.renderer.sortingLayerName);
		Assert.Equal(4, sparks.renderer.sortingOrder);
		Assert.True(sparks.GetComponent<ParticleSystem>().isPlaying);
		EngineHost.Run(0.9f);
		Assert.True(sparks != null);
		EngineHost.Run(0.2f);
		Assert.True(sparks == null);

		GameObject emitter = new GameObject("Smoke");
		emitter.AddComponent<Renderer>();
		emitter.AddComponent<ParticleEmitter>().emit = false;
		EngineHost.MarkPrefab(emitter);
		// The one-off burst emits straight away and leaves continuous emission off;
		// DestroyAllParticle then removes the clone within a tenth of a second.
		GameObject smoke = manager.CloneParticleEmitter(emitter, Vector3.zero, "FX", 1, 5, 30f, false);
		Assert.Equal(10, smoke.GetComponent<ParticleEmitter>().emitted);
		Assert.False(smoke.GetComponent<ParticleEmitter>().emit);
		manager.DestroyAllParticle();
		EngineHost.Run(0.1f);
		Assert.True(smoke == null);
	}

	[Fact]
	public void Pool_MakesOneRecycleBinPerPrefab_AndDespawnKeepsOnlyWhatABinOwns()
	{
		Make<TrashMan>("TrashMan");
		GameObject coin = new GameObject("Coin");
		EngineHost.MarkPrefab(coin);
		Utils.CreateTrashManRecycleBin(coin);
		// The second call for the same prefab, asking for 5, changes nothing: the bin keeps the 3
		// inactive Coin(Clone) copies made by the first call.
		Utils.CreateTrashManRecycleBin(coin, 5);
		TrashManRecycleBin bin = TrashMan.recycleBinForGameObject(coin);
		Assert.Equal(3, bin.instancesToPreallocate);
		GameObject[] copies = EngineHost.Objects.Where(go => go.name == "Coin(Clone)").ToArray();
		Assert.Equal(3, copies.Length);
		Assert.All(copies, go => Assert.False(go.activeSelf));

		copies[0].SetActive(true);
		// despawn deactivates a clone its bin owns and keeps it for reuse, but destroys an object
		// that no bin owns; the destruction shows after the next frame.
		TrashMan.despawn(copies[0]);
		GameObject stray = new GameObject("Stray");
		TrashMan.despawn(stray);
		EngineHost.Frame();
		Assert.True(copies[0] != null);
		Assert.False(copies[0].activeSelf);
		Assert.True(stray == null);
	}

	[Fact]
	public void Effects_PopupTimeUpAndRubble_RiseFadeAndGo()
	{
		Popup popup = Make<Popup>();
		popup.gameObject.AddComponent<Renderer>();
		TimeUP timeUp = Make<TimeUP>();
		timeUp.gameObject.AddComponent<Renderer>();
		DestroyRubble rubble = Make<DestroyRubble>();
		ParticleEmitter emitter = rubble.gameObject.AddComponent<ParticleEmitter>();
		EngineHost.Run(1);
		// The alpha values may pass below 0 and above 1, so these fades are not clamped.
		Assert.InRange(popup.transform.position.y, 1.1f, 1.3f);
		Assert.True(popup.renderer.material.color.a < 0);
		Assert.True(timeUp.renderer.material.color.a > 1);
		Assert.True(timeUp.transform.position.z < -2.9f);
		// Both effects are destroyed by 2.1 s. The rubble stops emitting by 5.1 s but is only gone
		// somewhere between 5.1 s and 35.1 s.
		EngineHost.Run(1.1f);
		Assert.True(popup == null);
		Assert.True(timeUp == null);
		EngineHost.Run(3);
		Assert.False(emitter.emit);
		Assert.True(rubble != null);
		EngineHost.Run(30);
		Assert.True(rubble == null);
	}

	[Fact]
	public void Effects_BombsAndShieldsLastFourToSevenSeconds_AndAShieldThrowsBack()
	{
		GameObject holder = new GameObject("GameHelper");
		holder.SetActive(false);
		// A GameHelper holding a SoundManager with a marked sound template is set up first, so
		// that the shield's reflect sound can play and be logged.
		SoundManager sounds = holder.AddComponent<GameHelper>().soundManager = holder.AddComponent<SoundManager>();
		sounds.soundTemplate = new GameObject("Sound");
		sounds.soundTemplate.AddComponent<AudioSource>();
		EngineHost.MarkPrefab(sounds.soundTemplate);
		Bomb bomb = Make<Bomb>();
		Shield shield = Make<Shield>();
		shield.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		shield.transform.position = new Vector3(0, 0, 5);
		GameObject thrown = new GameObject("Thrown");
		thrown.AddComponent<SphereCollider>().radius = 0.25f;
		Rigidbody body = thrown.AddComponent<Rigidbody>();
		body.useGravity = false;
		// The sphere starts at the origin heading towards the shield's trigger box at z 5; on
		// entering it, the shield turns its z speed from 10 to -10.
		body.velocity = new Vector3(1, 0, 10);
		EngineHost.Run(1);
		Assert.Equal(-10f, body.velocity.z);
		Assert.Contains("[audio] shellreflect", log.ToString());
		EngineHost.Run(2.9f);
		Assert.True(bomb != null && shield != null);
		// Both still exist at 3.9 s and are gone by 8.1 s, which fits a life of four to seven
		// seconds.
		EngineHost.Run(4.2f);
		Assert.True(bomb == null && shield == null);
	}

	[Fact]
	public void Label_KeepsTheTextSetBeforeStart_OverItsParentsScreenPoint()
	{
		// The camera at z -2 looks straight at the head at z 8, so the head sits mid-screen and
		// the label moves to viewport point 0.5, 0.5. Text set before the first frame is held back
		// and reaches GUIText at start, and the font size stays as it was.
		new GameObject("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -2);
		GameObject head = new GameObject("Head");
		head.transform.position = new Vector3(0, 0, 8);
		GameObject labelObject = new GameObject("Label");
		labelObject.transform.parent = head.transform;
		GUIText text = labelObject.AddComponent<GUIText>();
		text.fontSize = 20;
		ObjectLabel label = labelObject.AddComponent<ObjectLabel>();
		label.Text = "Ann";
		Assert.Equal("", label.Text);
		EngineHost.Frame();
		Assert.Equal("Ann", text.text);
		Assert.Equal(20, text.fontSize);
		Assert.Equal(0.5f, labelObject.transform.position.x, 3);
		Assert.Equal(0.5f, labelObject.transform.position.y, 3);
	}

	[Fact]
	public void StoreHelpers_GiveAndCount_AndLookupsTheCatalogueCantAnswerGiveMinusOneOrEmpty()
	{
		SoomlaManager store = Make<SoomlaManager>();
		EngineHost.Frame();
		int before = store.GetBalance();
		// GiveItem adds to the balance. Index 0 has no amount or price in the catalogue, giving -1
		// and an empty string, and buying it logs the out-of-range message instead of throwing.
		store.GiveItem(5);
		Assert.Equal(before + 5, store.GetBalance());
		Assert.Equal(-1, store.GetItemAmount(0));
		Assert.Equal("", store.GetItemPricezWithCurrency(0));
		store.BuyItemWithGoods(0);
		Assert.Contains("Index was outside the bounds of the array.", log.ToString());
	}

	[Fact]
	public void BackPlugin_QuitsOnTheBackKey_UnlessAFullScreenAdTakesIt()
	{
		Make<StartAppBackPlugin>();
		EngineHost.Frame();
		// The first back key after a full-screen ad only closes the ad; the second, with no ad
		// open, quits.
		StartAppWrapper.showAd();
		EngineHost.SetKeyUp(KeyCode.Escape);
		EngineHost.Frame();
		Assert.False(EngineHost.HasQuit);
		Assert.Contains("[ads] StartApp full screen closed", log.ToString());
		EngineHost.SetKeyUp(KeyCode.Escape);
		EngineHost.Frame();
		Assert.True(EngineHost.HasQuit);
	}

	[Fact]
	public void Utilities_TimeFormat_BackToThePreviousScene_RateLink_AndQuitClearingTheRunValues()
	{
		// 3725 s is 1 h 2 min 5 s; hours are not capped, so 360000 s gives 100 hours.
		Assert.Equal("01:02:05", Utils.ConvertTimeFormat(3725));
		Assert.Equal("100:00:00", Utils.ConvertTimeFormat(360000));

		string built = null;
		EngineHost.RegisterScene("MainMenu", () => built = "MainMenu");
		GameConst.PreviousScene = GameConst.SCENE.MainMenu;
		GameConst.CurrentScene = GameConst.SCENE.ActionPhase;
		Time.timeScale = 0;
		// Going back loads the previous scene on the next frame, swaps the current and previous
		// scene records, and restores normal time scale.
		Utils.BackToPreviousLevel();
		EngineHost.Frame();
		Assert.Equal("MainMenu", built);
		Assert.Equal(GameConst.SCENE.ActionPhase, GameConst.PreviousScene);
		Assert.Equal(1f, Time.timeScale);

		// The Amazon flag switches the rate link to the Amazon store address.
		APIConsts.ISAMAZONBUILD = true;
		try { Utils.RateUs(); }
		finally { APIConsts.ISAMAZONBUILD = false; }
		Assert.Contains("OpenURL: amzn://apps/android?p=com.example.dynomitefree", log.ToString());

		Make<Main>();
		APIConsts.Score = 9;
		APIConsts.isShield = 1;
		PlayerPrefs.SetInt("IncrementScore", 3);
		// Quitting while a Main component exists resets the run's values and the saved
		// IncrementScore, and sets the time limit back to 60 seconds.
		EngineHost.Quit();
		Assert.Equal(0, APIConsts.Score);
		Assert.Equal(0, APIConsts.isShield);
		Assert.Equal(60, APIConsts.TimeLimit);
		Assert.Equal(0, PlayerPrefs.GetInt("IncrementScore"));
	}
}
