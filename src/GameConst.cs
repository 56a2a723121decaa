/*
 * Holds the enums that name game states, scenes, menus, music, sounds and bonus types. It also
 * holds static fields that scenes share while the app runs. Only gameState is saved, as an int in
 * PlayerPrefs, and the other statics return to their initial values each time the app starts.
 */
using UnityEngine;

public class GameConst : MonoBehaviour {
	public enum LAYER {
		Enemy 
	}
	
	public enum GAME_STATE {
		NONE,
		IDLE,
		RUNNING, 
		STOPPED,
		PAUSED 
	}
	
	public enum SCENE {
		NONE,
		Loading,
		MainMenu ,
		ActionPhase
	}
	
	public enum GameMenu {
		NONE,
		MainMenu,
		MainMenuRegister,
		MainMenuUpdateVersion,
		MenuBonus,
		MenuCommingSoon,
		MenuContinueGame,
		MenuExitPopup,
		MenuHighScoreController,
		MenuMap,
		MenuMapInfo,
		MenuOption,
		MenuSelectGameMode,
		MenuSelectLevel,
		MenuShop,
		IngameBonusController,
		IngameGameClearController,
		IngameGameOverController,
		IngameHUDMenuController,
		IngameMainMenuController,
		IngameMenuOption,
		IngameMenuMap,
		IngameMenuMapInfo,
		IngameHighScoreController,
		IngameMenuShopController,
		IngameNewGameMenu
	}

	public enum GameMusic{
		NONE,
		mainmenu
	}

	public enum GameSound{
		NONE,
		sfx_button,
		sfx_button_back,
		sfx_menu_in,
		sfx_menu_out,
		bottlebreak,
		bottlehit,
		exploision,
		glassbreak,
		shellreflect,
		star,
		timeup
	}

	public enum BonusType{
		NONE,
		SHAREFB,
		DAILY,
		UPDATEVERSION,
		BUYITEM,
		REMOVEADS,
		FIRSTLAUNCH
	}
	public enum Bonus{
		NONE
	}
	
	public static string STR_GAME_STATE = "gamestate";
	/// <summary>
	/// The state is stored as the enum's integer, so reordering GAME_STATE changes how a saved
	/// value reads back. When nothing has been saved, it returns NONE.
	/// </summary>
	public static int gameState{
		get{ return PlayerPrefs.GetInt(STR_GAME_STATE,(int)GAME_STATE.NONE);}
		set{ PlayerPrefs.SetInt(STR_GAME_STATE,value);} 
	}
	
	//Ads Global
	public static int GAME_ADS_TIME = 3;
	public static float Game_ADS_TIME_INTERVAL =150f;
	public static float adsTimeInterval =60f;
	/// <summary>
	/// These counters and flags have no owner here. Any script can read or change them, and their
	/// values carry across scenes for the whole session.
	/// </summary>
	public static float adsTimeCount;
	public static bool adsShowed;
	public static bool isOpenIAP;
	public static bool isRemoveAdsFromIAP;	
	public static bool  isFBShared;
	public static string ENCRYPT_VALUE_ZERO = "sm8o1JIYZjEfM+pYyxkCyYtjrKL/ZQzUxYRoQ+ty0UA=";
    	public static string ENCRYPT_VALUE_ONE = "in2sG6k1bgFzZLn8QY0zr7tYlnPGd4C8d1+dhkh5OFc=";
	
	public static bool isFirstLaunch = true;
	public static bool isOutUpdate;
	

	/// <summary>
	/// currentMenu, the two scene fields and currentGameState are held only in memory, unlike
	/// gameState. Each starts at its enum's first value, NONE.
	/// </summary>
	public static GameMenu currentMenu;
	public static SCENE PreviousScene;
	public static SCENE CurrentScene;
	public static GAME_STATE currentGameState;
}
