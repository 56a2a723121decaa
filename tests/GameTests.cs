/*
 * Plays whole sessions through GameRun. Each test seeds saved prefs and, where needed, the
 * server's settings and store, then sends a script of waits, clicks on named handlers, key
 * presses, typing, drags, touches and screen dumps. It checks the printed screens, the logged
 * audio, ad and store lines, and the saved files. Passing GameServer.FreeAddress runs the host
 * with no server reachable.
 */
using System;
using System.Linq;
using System.Text;
using Xunit;

/// <summary>The game's jobs, run through the built example host as a player runs them.</summary>
public class GameTests
{
	/// <summary>
	/// Uses the same yyyy-MM-dd form as the saved lastdateplay and the server's last_date_play, so
	/// the returning-player asserts can match them.
	/// </summary>
	static readonly string Today = DateTime.Now.ToString("yyyy-MM-dd");

	// A registered player who has played today, with the given saved values added.
	static string Player(string more = "")
	{
		return "{\"userid\":1,\"username\":\"Ann\",\"lastdateplay\":\"" + Today + "\"" + more + "}";
	}

	/// <summary>
	/// Server settings with one version and one ad network for both banner and full screen; the Ads
	/// theory shows that 3, 2 and 1 name AdMob, Revmob and StartApp.
	/// </summary>
	static string Settings(string version = "100", int banner = 3, int fullscreen = 1)
	{
		return "{\"version_no\":\"" + version + "\",\"banner_type\":" + banner + ",\"fullscreen_type\":" + fullscreen
			+ ",\"link_type\":2,\"popup_type\":0,\"admobbannerkey\":\"b\",\"admobfullscreenkey\":\"f\",\"revmobkey\":\"r\",\"startappappkey\":\"a\",\"startappdevkey\":\"d\"}";
	}

	/// <summary>
	/// Two seconds reach the main menu and one second lets the round load; ContinueRound resumes
	/// the saved level instead of starting at level 1.
	/// </summary>
	const string NewRound = "wait 2; click MainMenu.OnNewGameBtnClicked; click MenuSelectGameMode.OnCreateNewGameClicked; wait 1";
	const string ContinueRound = "wait 2; click MainMenu.OnNewGameBtnClicked; click MenuSelectGameMode.OnContinueGameClicked; wait 1";

	// Throws that pass between two bottles: they reach every slot's shield or bomb and break nothing.
	// None goes down the middle, where one thrown back would come to the next throw's press.
	static string Volleys(int count)
	{
		StringBuilder commands = new StringBuilder();
		// Thrown from the centre at 400, 300 to x 278, 339, 461 and 522, which lie between the
		// bottle positions 258, 315, 372, 428, 485 and 542 used in the hit test.
		for (int i = 0; i < count; i++) commands.Append("; drag 400 300 278 300; drag 400 300 339 300; drag 400 300 461 300; drag 400 300 522 300; wait 0.5");
		return commands.ToString();
	}

	[Fact]
	public void Start_SetsUpTheAdNetworksOfTheServersConfigAndReachesTheMainMenu()
	{
		GameRun run = new GameRun().Play("wait 2; screen");
		Assert.Contains("Init ADMOB", run.Output);
		Assert.Contains("Init REVMOD", run.Output);
		Assert.Contains("Init STARTAPP", run.Output);
		Assert.Contains("scene: MainMenu", run.Screen());
	}

	[Fact]
	public void Start_WithoutServer_StillReachesTheMainMenu()
	{
		// With nothing listening, no ad network is set up, and a run with no saved player shows
		// the register menu.
		GameRun run = new GameRun().Play("wait 2; screen", GameServer.FreeAddress());
		Assert.DoesNotContain("Init ", run.Output);
		Assert.Contains("menu: MainMenuRegister", run.Screen());
	}

	[Fact]
	public void FirstRun_RegistersTheTypedName_IgnoringAnEmptyNameAndTheBackKey()
	{
		// The back key and an empty name both leave the register menu up; only a typed name
		// registers, and the server's user id 1 and the name go into prefs.
		GameRun run = new GameRun().Play("wait 2; key Escape; screen; click MainMenuRegister.Register; screen; "
			+ "type MainMenuRegister.textbox Bob; click MainMenuRegister.Register; wait 1; screen");
		Assert.Contains("menu: MainMenuRegister", run.Screen(0));
		Assert.Contains("menu: MainMenuRegister", run.Screen(1));
		Assert.Contains("menu: MainMenu\n", run.Screen(2));
		Assert.Contains("\"username\":\"Bob\"", run.Store);
		Assert.Contains("\"userid\":1", run.Prefs);
		Assert.Contains("\"username\":\"Bob\"", run.Prefs);
	}

	[Fact]
	public void ReturningPlayer_OnANewDay_ResetsTheDailyCountAndSendsTheTracking()
	{
		// The saved date is in the past, so the daily count drops from 5 to 0, and today's date
		// goes into prefs and, as tracking, into the server store.
		GameRun run = new GameRun("{\"userid\":1,\"username\":\"Ann\",\"lastdateplay\":\"2020-01-01\",\"dailyplay\":5}").Play("wait 2; screen");
		Assert.Contains("menu: MainMenu\n", run.Screen());
		Assert.Contains("\"dailyplay\":0", run.Prefs);
		Assert.Contains("\"lastdateplay\":\"" + Today + "\"", run.Prefs);
		Assert.Contains("\"user_id\":1", run.Store);
		Assert.Contains("\"last_date_play\":\"" + Today + "\"", run.Store);
	}

	[Fact]
	public void ReturningPlayer_WithANewerVersionOnTheServer_SeesTheUpdateMenu()
	{
		// A server version of 200 brings up the update menu, whose rate button opens the Android
		// rate link.
		GameRun run = new GameRun(Player(), Settings("200")).Play("wait 2; screen; click MainMenuUpdateVersion.OpenRateLink; "
			+ "click MainMenuUpdateVersion.OnBackButtonClicked; screen");
		Assert.Contains("menu: MainMenuUpdateVersion", run.Screen(0));
		Assert.Contains("OpenURL: " + APIConsts.ANDROID_RATE_LINK, run.Output);
		Assert.Contains("menu: MainMenu\n", run.Screen(1));
	}

	[Fact]
	public void MainMenu_ButtonsAndBackKeyWalkTheMenus()
	{
		// Screen indexes below follow the screen commands in order. Two back presses go from mode
		// select to the main menu and then to the exit popup, while the back key does not leave
		// the coming-soon menu.
		GameRun run = new GameRun(Player()).Play("wait 2; click MainMenu.OnNewGameBtnClicked; screen; key Escape; screen; key Escape; screen; "
			+ "click MenuExitPopup.OnNoBtnClicked; click MainMenu.OnRateBtnClicked; click MainMenu.OnShopBtnClicked; screen; "
			+ "click MenuShop.OnCloseBtnClicked; click MenuManager.ShowMenu MenuMapInfo; screen; click MenuMapInfo.OnCloseBtnClicked; screen; "
			+ "click MainMenuManager.ShowMenuComingSoon; key Escape; screen; click MenuCommingSoon.OnBackButtonClicked; screen; "
			+ "click MainMenu.OnExitBtnClicked; click MenuExitPopup.OnYesBtnClicked; screen");
		Assert.Contains("menu: MenuSelectGameMode", run.Screen(0));
		Assert.Contains("menu: MainMenu\n", run.Screen(1));
		Assert.Contains("menu: MenuExitPopup", run.Screen(2));
		Assert.Contains("OpenURL: https://play.google.com/", run.Output);
		Assert.Contains("menu: MenuShop", run.Screen(3));
		Assert.Contains("menu: MenuMapInfo", run.Screen(4));
		Assert.Contains("menu: MainMenu\n", run.Screen(5));
		Assert.Contains("menu: MenuCommingSoon", run.Screen(6));
		Assert.Contains("menu: MainMenu\n", run.Screen(7));
		Assert.Contains("OnApplicationQuit", run.Output);
		// Nine screen commands are sent but only eight print, because choosing Yes in the exit
		// popup quits before the last one is read.
		Assert.Equal(8, run.Output.Split("> screen\n").Length - 1);
	}

	[Fact]
	public void HighScores_ShowOneRowPerUserWithAScore_BestFirst()
	{
		// User 3 has no score record, so it gets no row; rows are ordered by score, 90 before 40,
		// even though Zed is stored first.
		string store = "{\"users\":[" + User(1, "Zed") + "," + User(2, "Ann") + "," + User(3, "Nobody") + "],\"highscores\":["
			+ "{\"id\":1,\"user_id\":1,\"score\":40,\"modeid\":0,\"level_id\":2,\"total_play\":3,\"daily_play\":1,\"last_date_play\":\"x\"},"
			+ "{\"id\":2,\"user_id\":2,\"score\":90,\"modeid\":0,\"level_id\":3,\"total_play\":3,\"daily_play\":1,\"last_date_play\":\"x\"}]}";
		GameRun run = new GameRun("{\"userid\":2,\"username\":\"Ann\"}", null, store).Play(
			"wait 2; click MainMenu.OnHighScoreBtnClicked; wait 1; screen; click MenuHighScoreController.OnCloseBtnClicked; screen");
		Assert.Contains("menu: MenuHighScoreController\n  row: Ann 90\n  row: Zed 40\n", run.Screen(0));
		Assert.DoesNotContain("Nobody", run.Screen(0));
		Assert.Contains("menu: MainMenu\n", run.Screen(1));
	}

	static string User(int id, string name)
	{
		// A server-store user whose device id is d followed by its id.
		return "{\"id\":" + id + ",\"device_id\":\"d" + id + "\",\"username\":\"" + name + "\",\"password\":\"p\",\"email\":\"e\",\"social_id\":0}";
	}

	[Fact]
	public void HighScores_WithoutServer_ShowTheInternetWarning()
	{
		GameRun run = new GameRun(Player()).Play("wait 2; click MainMenu.OnHighScoreBtnClicked; wait 1; screen", GameServer.FreeAddress());
		Assert.Contains("Internet is not Available", run.Output);
		Assert.DoesNotContain("row:", run.Screen());
	}

	[Fact]
	public void ModeAndLevel_NewGameStartsAtLevelOne_AndNormalAtLevelTwenty()
	{
		// A new game starts at level 1 with target 50, and Normal in mode select starts at level
		// 20 with target 8220. Continue is disabled because no level is saved.
		GameRun run = new GameRun(Player()).Play("wait 2; click MainMenu.OnNewGameBtnClicked; screen; click MenuSelectGameMode.OnCreateNewGameClicked; wait 1; screen; "
			+ "click IngameHUDMenuController.OnPauseButtonClicked; click IngameMainMenuController.OnMainMenuButtonClicked; wait 2; "
			+ "click MainMenu.OnNewGameBtnClicked; click MenuSelectGameMode.OnMode1BtnClicked; screen; click MenuSelectLevel.OnButtonNormalClicked; wait 1; screen");
		Assert.Contains("continueGame: disabled", run.Screen(0));
		Assert.Contains("scoreText: Score: 0\n  timeText: Time: 60\n  levelText: Level 1\n  targetText: Target: 50", run.Screen(1));
		Assert.Contains("menu: MenuSelectLevel", run.Screen(2));
		Assert.Contains("levelText: Level 20\n  targetText: Target: 8220", run.Screen(3));
	}

	[Fact]
	public void Options_SwitchMusicAndSoundOff_InBothScenes()
	{
		// Music and sound switches are saved and shared by both scenes: switched off in the main
		// menu, they show OFF in the game. Music switched on again in the game plays mainmenu
		// unmuted, while Sound stays 0 in prefs.
		GameRun run = new GameRun(Player()).Play("wait 2; click MainMenu.OnOptionBtnClicked; click MenuOption.OnMusicBtnClicked; click MenuOption.OnSoundBtnClicked; screen; "
			+ "click MenuOption.OnBackBtnClicked; screen; click MainMenu.OnNewGameBtnClicked; click MenuSelectGameMode.OnCreateNewGameClicked; wait 1; "
			+ "click IngameHUDMenuController.OnPauseButtonClicked; click IngameMainMenuController.OnOptionButtonClicked; screen; click IngameMenuOption.OnMusicBtnClicked; screen; "
			+ "click IngameMenuOption.OnBackBtnClicked; screen");
		Assert.Contains("musicButtonText: MUSIC: OFF\n  soundButtonText: SOUND: OFF\naudio: mainmenu (muted)", run.Screen(0));
		Assert.Contains("menu: MainMenu\n", run.Screen(1));
		Assert.Contains("menu: IngameMenuOption\n  musicButtonText: MUSIC: OFF\n  soundButtonText: SOUND: OFF", run.Screen(2));
		Assert.Contains("menu: IngameMenuOption\n  musicButtonText: MUSIC: ON", run.Screen(3));
		// The appended newline makes the match need the line to end right after mainmenu, which
		// rules out a trailing (muted).
		Assert.Contains("audio: mainmenu\n", run.Screen(3) + "\n");
		Assert.Contains("menu: IngameMainMenuController", run.Screen(4));
		Assert.Contains("\"Sound\":0", run.Prefs);
	}

	[Fact]
	public void RoundSetUp_TakesTheTargetFromTheLevel_AndShowsTheBanner()
	{
		// Continuing at saved level 3 with a saved score of 1 starts with that score and target
		// 230; only output after the continue click is searched for the banner.
		GameRun run = new GameRun(Player(",\"gamelevel\":3,\"LevelEndScore\":1")).Play(ContinueRound + "; screen");
		Assert.Contains("scoreText: Score: 1\n  timeText: Time: 60\n  levelText: Level 3\n  targetText: Target: 230\nbottles: 000000", run.Screen());
		string round = run.Output.Substring(run.Output.IndexOf("OnContinueGameClicked"));
		Assert.Contains("[ads] AdMob banner 800x60 at TOP shown", round);
	}

	[Fact]
	public void Throw_ByMouseOrTouchFromTheObject_AndTheFirstReleaseStartsTheClock()
	{
		// A drag that starts away from the centre object throws nothing, yet its release still
		// starts the clock. Drags and touches from the centre break the bottle at their end point:
		// x 258 is the first bottle and 542 the sixth.
		GameRun run = new GameRun(Player()).Play(NewRound + "; wait 2; screen; drag 100 100 300 100; wait 2; screen; "
			+ "drag 400 300 258 300; wait 1.5; screen; touch 400 300 542 300; wait 1.5; screen");
		Assert.Equal(60, Clock(run.Screen(0)));
		Assert.InRange(Clock(run.Screen(1)), 57, 59);
		Assert.Contains("bottles: 000000", run.Screen(1));
		Assert.Contains("bottles: 100000", run.Screen(2));
		Assert.Contains("bottles: 100001", run.Screen(3));
	}

	[Fact]
	public void Hits_ScoreByStreak_AMissResetsIt_AndAFullRowIsReplaced()
	{
		// Each hit in a streak scores one more than the one before: 1, then 2 for a total of 3.
		// The throw at x 400 misses and resets the streak, so the next hit adds 1 for 4. Breaking
		// all six plays star, and a new row replaces them within a second.
		GameRun run = new GameRun(Player()).Play(NewRound + "; drag 400 300 258 300; wait 1.5; screen; drag 400 300 315 300; wait 1.5; screen; "
			+ "drag 400 300 400 300; wait 1.5; screen; drag 400 300 372 300; wait 1.5; screen; drag 400 300 428 300; wait 1.5; "
			+ "drag 400 300 485 300; wait 1.5; drag 400 300 542 300; wait 1.2; screen; wait 1; screen");
		Assert.Contains("Score: 1\n", run.Screen(0));
		Assert.Contains("Score: 3\n", run.Screen(1));
		Assert.Contains("bottles: 110000", run.Screen(2));
		Assert.Contains("[audio] bottlehit", run.Output);
		Assert.Contains("Score: 4\n", run.Screen(3));
		Assert.Contains("bottles: 111111", run.Screen(4));
		Assert.Contains("[audio] star", run.Output);
		Assert.Contains("bottles: 000000", run.Screen(5));
	}

	[Fact]
	public void RoundEnd_AtTheTargetClearsTheLevel_WithAFullScreenAdEveryThirdRound()
	{
		// A daily count of 2 makes this the third round, which brings the full-screen ad. The
		// saved score of 50 already meets level 1's target of 50, so letting the 60-second clock
		// run out clears the level, and the next target is 120.
		GameRun run = new GameRun(Player(",\"dailyplay\":2,\"gamelevel\":1,\"LevelEndScore\":50")).Play(ContinueRound
			+ "; drag 400 300 400 300; wait 62; screen; click IngameGameClearController.OnContinueButtonClicked; wait 1; screen");
		Assert.Contains("[audio] timeup", run.Output);
		Assert.Contains("[ads] StartApp full screen shown", run.Output);
		Assert.Contains("menu: IngameGameClearController\n  yourScoreText: 50\n  highScoreText: 50\n  nextTargetText: 120", run.Screen(0));
		Assert.Contains("levelText: Level 2\n  targetText: Target: 120", run.Screen(1));
		Assert.Contains("\"score\":50", run.Store);
	}

	[Fact]
	public void RoundEnd_UnderTheTargetIsGameOver()
	{
		// A score of 0 under target 50 ends in game over with no full-screen ad; ShowGameClearMenu
		// can still be called directly and shows the clear menu with the same target.
		GameRun run = new GameRun(Player()).Play(NewRound + "; drag 400 300 400 300; wait 62; screen; click IngameMenuManager.ShowGameClearMenu; screen");
		Assert.Contains("menu: IngameGameOverController\n  yourScoreText: 0\n  highScoreText: 0\n  targetText: 50\n  titleText: GAME OVER", run.Screen(0));
		Assert.DoesNotContain("full screen shown", run.Output);
		Assert.Contains("menu: IngameGameClearController\n  yourScoreText: 0\n  highScoreText: 0\n  nextTargetText: 50", run.Screen(1));
	}

	[Fact]
	public void Shields_AppearInARoundContinuedFromLevelTwoOn_AndThrowObjectsBack()
	{
		// At level 5 the volleys start 21 seconds into the round; shields throw them back with
		// shellreflect, and no bottle breaks.
		GameRun run = new GameRun(Player(",\"gamelevel\":5,\"LevelEndScore\":10")).Play(ContinueRound + "; wait 21" + Volleys(20) + "; screen");
		Assert.Contains("CreateShield", run.Output);
		Assert.Contains("[audio] shellreflect", run.Output);
		Assert.Contains("bottles: 000000", run.Screen());
	}

	[Fact]
	public void Bombs_AppearFromLevelFour_AndAHitEndsTheRound()
	{
		// The volleys start after 45 seconds so that bombs are out; one hit explodes and the
		// game-over title reads BOOOM.
		GameRun run = new GameRun(Player(",\"gamelevel\":5,\"LevelEndScore\":10")).Play(ContinueRound + "; wait 45" + Volleys(22) + "; wait 2; screen");
		Assert.Contains("CreateBomb", run.Output);
		Assert.Contains("[audio] exploision", run.Output);
		Assert.Contains("titleText: BOOOM", run.Screen());
	}

	[Fact]
	public void BonusRound_LastsThirtySeconds_WithoutShieldsOrBombs_AndReplacesBrokenBottles()
	{
		// Level 4 is a bonus round with 30 seconds on the clock. A broken bottle still shows 1.2 s
		// after the throw and is replaced by 1.7 s, and 40 more seconds run past the round's end.
		GameRun run = new GameRun(Player(",\"gamelevel\":4,\"LevelEndScore\":10")).Play(ContinueRound + "; screen; drag 400 300 258 300; wait 1.2; screen; wait 0.5; screen; wait 40");
		Assert.Contains("Time: 30", run.Screen(0));
		Assert.Contains("bottles: 100000", run.Screen(1));
		Assert.Contains("bottles: 000000", run.Screen(2));
		Assert.DoesNotContain("CreateShield", run.Output);
		Assert.DoesNotContain("CreateBomb", run.Output);
		Assert.Contains("[audio] timeup", run.Output);
	}

	[Fact]
	public void Pause_StopsTheClock_AndTheInGameMenuLeadsOn()
	{
		// Five seconds in the pause menu leave the clock unchanged, and it runs on after going
		// back. A new game from the pause menu starts again at 60.
		GameRun run = new GameRun(Player()).Play(NewRound + "; drag 100 100 100 100; wait 2.5; screen; click IngameHUDMenuController.OnPauseButtonClicked; screen; wait 5; "
			+ "click IngameMainMenuController.OnBackButtonClicked; screen; wait 2; screen; click IngameHUDMenuController.OnPauseButtonClicked; "
			+ "click IngameMainMenuController.OnShopButtonClicked; screen; click IngameMenuShopController.OnCloseBtnClicked; "
			+ "click IngameMainMenuController.OnNewGameButtonClicked; screen; click IngameNewGameMenu.OnPlayButtonClicked; wait 1; screen; "
			+ "click IngameHUDMenuController.OnPauseButtonClicked; click IngameMainMenuController.OnMainMenuButtonClicked; wait 2; screen");
		Assert.Contains("menu: IngameMainMenuController", run.Screen(1));
		Assert.Equal(Clock(run.Screen(0)), Clock(run.Screen(2)));
		Assert.True(Clock(run.Screen(3)) < Clock(run.Screen(2)));
		Assert.Contains("menu: IngameMenuShopController", run.Screen(4));
		Assert.Contains("menu: IngameNewGameMenu\n  targetText: Target: 50", run.Screen(5));
		Assert.Equal(60, Clock(run.Screen(6)));
		Assert.Contains("scene: MainMenu", run.Screen(7));
	}

	/// <summary>
	/// Takes the whole seconds after "Time: " in a screen; "timeText: Time: 57" gives 57.
	/// </summary>
	static int Clock(string screen)
	{
		return int.Parse(screen.Split("Time: ")[1].Split('\n')[0]);
	}

	[Fact]
	public void GameOverMenu_RetryHighScoresOptionsShopNewGameAndMainMenu()
	{
		// Retry restarts the level with the saved score of 7, as Score: 7 shows.
		GameRun run = new GameRun(Player(",\"gamelevel\":1,\"LevelEndScore\":7")).Play(ContinueRound + "; drag 100 100 100 100; wait 62; "
			+ "click IngameGameOverController.OnHighScoreButtonClicked; wait 1; screen; click IngameHighScoreController.OnCloseBtnClicked; screen; "
			+ "click IngameGameOverController.OnOptionButtonClicked; screen; click IngameMenuOption.OnBackBtnClicked; "
			+ "click IngameGameOverController.OnShopButtonClicked; screen; click IngameMenuShopController.OnCloseBtnClicked; "
			+ "click IngameGameOverController.OnRetryButtonClicked; wait 1; screen; drag 100 100 100 100; wait 62; "
			+ "click IngameGameOverController.OnNewGameButtonClicked; screen; click IngameGameOverController.OnMainMenuButtonClicked; wait 2; screen");
		Assert.Contains("menu: IngameHighScoreController", run.Screen(0));
		Assert.Contains("menu: IngameGameOverController", run.Screen(1));
		Assert.Contains("menu: IngameMenuOption", run.Screen(2));
		Assert.Contains("menu: IngameMenuShopController", run.Screen(3));
		Assert.Contains("Score: 7\n", run.Screen(4));
		Assert.Contains("menu: IngameNewGameMenu", run.Screen(5));
		Assert.Contains("scene: MainMenu", run.Screen(6));
	}

	[Fact]
	public void Shop_Unpaid_ChangesNothing_InBothScenes()
	{
		// With the default payer that refuses, the purchase logs "not paid" and leaves the shop
		// open, restore only logs RestorePurchases, and the shop button stays visible.
		GameRun run = new GameRun(Player()).Play("wait 2; click MainMenu.OnShopBtnClicked; click MenuShop.OnRemoveAdsBtnClicked; screen; "
			+ "click MenuShop.OnRestoreBtnClicked; screen; click MainMenu.OnNewGameBtnClicked; click MenuSelectGameMode.OnCreateNewGameClicked; wait 1; "
			+ "click IngameHUDMenuController.OnPauseButtonClicked; click IngameMainMenuController.OnShopButtonClicked; click IngameMenuShopController.OnRemoveAdsBtnClicked; screen");
		Assert.Contains("[store] " + InAppAssets.NO_ADS_LIFETIME_PRODUCT_ID + ": not paid", run.Output);
		Assert.Contains("menu: MenuShop", run.Screen(0));
		Assert.Contains("RestorePurchases", run.Output);
		Assert.Contains("menu: MainMenu\n", run.Screen(1));
		Assert.DoesNotContain("btnShop: hidden", run.Screen(1));
		Assert.Contains("menu: IngameMenuShopController", run.Screen(2));
	}

	[Theory]
	[InlineData(3, "[ads] AdMob banner 800x60 at TOP shown", "[ads] AdMob full screen shown")]
	[InlineData(2, "[ads] Revmob banner 800x60 at TOP shown", "[ads] Revmob full screen shown")]
	[InlineData(1, "[ads] StartApp banner at TOP shown", "[ads] StartApp full screen shown")]
	public void Ads_ComeFromTheNetworkTheServersConfigNames(int network, string banner, string fullScreen)
	{
		// A daily count of 2 makes the round the third of the day, so a full-screen ad follows the
		// timeout; the banner line must be printed exactly twice in the run.
		GameRun run = new GameRun(Player(",\"dailyplay\":2"), Settings("100", network, network)).Play(NewRound + "; drag 100 100 100 100; wait 62");
		Assert.Equal(2, run.Output.Split(banner).Length - 1);
		Assert.Contains(fullScreen, run.Output);
	}

	[Fact]
	public void Sound_PlaysMusicAndEffectsByName_AndMutesEffectsWhenSwitchedOff()
	{
		// Once sound is switched off, button effects are muted but music keeps playing unmuted.
		GameRun run = new GameRun(Player()).Play("wait 2; screen; click MainMenu.OnOptionBtnClicked; click MenuOption.OnSoundBtnClicked; click MenuOption.OnBackBtnClicked; screen");
		Assert.Contains("[audio] mainmenu\n", run.Output);
		Assert.Contains("audio: mainmenu\n", run.Screen(0) + "\n");
		Assert.Contains("[audio] sfx_button (muted)", run.Output);
		Assert.Contains("audio: mainmenu\n", run.Screen(1) + "\n");
	}

	[Fact]
	public void LocalTopTen_PrintsTheSavedTableUpToTheFirstGap()
	{
		// Slot 3 is empty, so the table stops after Bob and the Gap entry in slot 4 is never
		// printed.
		GameRun run = new GameRun(Player(",\"HighScore1name\":\"Ann\",\"HighScore1score\":90,\"HighScore2name\":\"Bob\",\"HighScore2score\":40,\"HighScore4name\":\"Gap\",\"HighScore4score\":1"))
			.Play("wait 2");
		Assert.Contains("Name: Ann           Score: 90", run.Output);
		Assert.Contains("Name: Bob           Score: 40", run.Output);
		Assert.DoesNotContain("Gap", run.Output);
	}
}
