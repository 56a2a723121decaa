/*
 * Singleton that runs the main-menu scene: on Start it restarts the menu music, gathers its panels
 * into menulist and shows a loading animation, then after one second picks the first panel from
 * the stored user state. ShowMenu fades out every panel whose class name differs from the
 * requested value. Escape triggers Back except on the register, update and coming-soon panels, and
 * quitting resets several session values in APIConsts and PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

public class MainMenuManager : MonoBehaviour
{
	private static MainMenuManager _instance = null;


	#region Variables

	public MainMenu mainMenu; 

	public MainMenuRegister registerMenu;
	public MainMenuUpdateVersion updateMenu;

	public MenuCommingSoon commingsoonMenu;
	public MenuExitPopup exitPopupMenu;
	public MenuOption optionMenu; 
	public MenuSelectGameMode selectGameModeMenu; 
	public MenuSelectLevel selectLevelMenu;
	public MenuShop shopMenu; 

	public MenuMap mapMenu;
	public MenuMapInfo mapInfoMenu;
	public MenuHighScoreController highScoreMenu;
	public GameObject LoadingAnim;

	private List<BaseMenuController> menulist;
	#endregion

	public static MainMenuManager Instance
	{
		get
		{
			return _instance;
		}
	}

	#region Methods


	#endregion


	#region UnityMethods

	void Awake()
	{
		if (_instance != null && _instance != this) {
			GameObject.Destroy (this.gameObject);
			return;
		}
		_instance = this;
	}

	void Start ()
  	{
		Initialize ();
		ShowLoadingAnim(true);
		ShowMenu();
  	}

	void Update()
	{
		HandleBackkey();
	}

	#endregion

	private void Initialize()
	{
		InitSound();
		menulist = new List<BaseMenuController>();
		menulist.Add(mainMenu);
		menulist.Add(registerMenu);  
		menulist.Add(updateMenu);
		menulist.Add(commingsoonMenu);
		menulist.Add(exitPopupMenu); 
		menulist.Add(optionMenu);
		menulist.Add(selectGameModeMenu); 
		menulist.Add(selectLevelMenu); 
		menulist.Add(shopMenu);
		menulist.Add(mapMenu); 
		menulist.Add(mapInfoMenu); 
		menulist.Add(highScoreMenu); 
	}

	private void InitSound()
	{
		GameHelper.Instance.soundManager.StopSounds (enmSoundType.MUSIC);
		GameHelper.Instance.soundManager.PlaySound(GameConst.GameMusic.mainmenu.ToString(), enmSoundType.MUSIC, true);
	}


	public void ShowLoadingAnim(bool IsShow)
	{
		LoadingAnim.SetActive (IsShow);
	}

	private void ShowMenu()
	{
		StartCoroutine (ShowMenuWithDelay ());
	}

	IEnumerator ShowMenuWithDelay()
	{
		yield return new WaitForSeconds(1f);
		GameHelper.Instance.soundManager.StopSounds (enmSoundType.SOUND);
		ShowLoadingAnim(false);
		// A positive userid counts as a known user; otherwise a non-empty stored name triggers a
		// server create call before the main menu opens; with neither, the register panel opens.
		if(APIConsts.userid > 0)
		{
			bool isFirstTime = false;
			// The daily counter is reset only on the pass that clears isFirstLaunch, and only when
			// lastDatePlay differs from today's year-month-day string.
			if (APIConsts.isFirstLaunch) {
				isFirstTime = true;
				APIConsts.isFirstLaunch = false;
				string currentDate = System.DateTime.Now.ToString("yyyy-MM-dd");

				if(APIConsts.lastDatePlay != currentDate){
					APIConsts.lastDatePlay = currentDate;
					APIConsts.dailyPlay = 0;
				}

			}

			// With isOutUpdate set, the update panel appears only on that first pass, and this
			// branch skips the tracking update that the other branch sends.
			if(GameConst.isOutUpdate)
			{			
				if(isFirstTime)
					ShowUpdateVersion();
				else
					ShowMainMenu();
			}else{
				ShowMainMenu();	
				GameHelper.Instance.userManager.UpdateUserTrackingInServer();
			}
		}else  if(APIConsts.userName != string.Empty)
		{
			CreateUser();
			ShowMainMenu();
		}else{
			ShowRegisterMenu();
		}
	}
	
	public void ShowUpdateVersion()
	{
		GameHelper.Instance.soundManager.StopSounds (enmSoundType.SOUND);
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MainMenuUpdateVersion,false);
	}

	public void ShowMainMenu()
	{
		// Errors from the sound, menu or ad calls are logged instead of thrown, so the tracking
		// update that follows this call in the coroutine still runs.
		try {
			GameHelper.Instance.soundManager.StopSounds (enmSoundType.SOUND);
			GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MainMenu,false);

			GameHelper.Instance.AdManager.ShowBanner (AdPosition.TOP, Screen.width, Screen.height/10);
		} catch (Exception e) {
			Debug.LogError (e.Message);
		}
    }

	public void ShowRegisterMenu()
	{
		try {
			GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MainMenuRegister,false);
		} catch (Exception e) {
			Debug.LogError (e.Message);
		}
	}

	public void ShowMenuComingSoon()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuCommingSoon,false);
	}
	public void ShowMenuContinueGame()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuContinueGame,false);
	}
	public void ShowMenuExitPopup()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuExitPopup,false);
	}
	public void ShowMenuOption()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuOption,false);
	}
	public void ShowMenuSelectGameMode()
	{ 
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuSelectGameMode,false);
	}
	public void ShowMenuSelectLevel()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuSelectLevel,false);
	}
	public void ShowMenuShop()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuShop,false);
	}

	public void ShowMenu(GameConst.GameMenu menuName, MenuState state = MenuState.DoFadeIn)
	{
		foreach (BaseMenuController menu in menulist) {
			// The enum value must match the panel's class name exactly; a subclass has its own
			// name and will not match its base class's entry.
			if (menu.GetType().Name != menuName.ToString()) {
				menu.DoFadeOut();
			} else {
				menu.HandleMenuState(state);
			}
		}
		Debug.Log ("Show Menu:" + menuName.ToString());
	}

	private void CreateUser()
	{
		try
		{
			GameHelper.Instance.userManager.CreateUserInServer(APIConsts.deviceid,APIConsts.userName);
		}catch(Exception e)
		{
			Debug.LogError(e.Message);
		}
	}

	private void HandleBackkey()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape does nothing while the register, update or coming-soon panel is faded in, so
			// those panels are left through their own buttons.
			if(registerMenu.currentState == MenuState.DoFadeIn ||
				updateMenu.currentState == MenuState.DoFadeIn ||
				commingsoonMenu.currentState == MenuState.DoFadeIn)
				return;
			GameHelper.Instance.menuManager.Back();
		}
	}

	private void OnApplicationQuit()
	{
		Debug.Log ("OnApplicationQuit");
		// On quit the score goes to 0, the time limit to 60, the shield, bomb and bonus flags to
		// FALSE, and the IncrementScore and pausetime preferences to 0.
		APIConsts.Score = 0;
		APIConsts.TimeLimit = 60;
		APIConsts.isShield = APIConsts.FALSE;
		APIConsts.isBomb = APIConsts.FALSE;
		APIConsts.isBonus = APIConsts.FALSE;

		PlayerPrefs.SetInt("IncrementScore",0);
		PlayerPrefs.SetFloat("pausetime",0);
	}
}
