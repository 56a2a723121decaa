/*
 * Singleton that owns the in-game panels, starts a fresh game one frame after Start and answers
 * the Escape key. InitObject gathers the panel references into menulist, which ShowMenu walks,
 * fading out every panel whose class name differs from the requested GameMenu value and passing
 * the state to the one that matches. The game-over and game-clear helpers refresh their panel's
 * text before showing it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IngameMenuManager : MonoBehaviour
{
	#region Variables

	/// <summary>
	/// Claimed by the first instance to wake; any later instance destroys its own GameObject in
	/// Awake.
	/// </summary>
	private static IngameMenuManager _instance = null;


	public static IngameMenuManager Instance
	{
		get
		{
			return _instance;
		}
	}

	/// <summary>
	/// Filled in InitObject; ShowMenu and HideMenu read it, so they cannot run before Start.
	/// </summary>
	private List<BaseMenuController> menulist;
	public IngameHUDMenuController hudMenu;
	public IngameMainMenuController ingameMainMenu;
	public IngameMenuOption optionMenu;

	public IngameMenuMap mapMenu;
	public IngameMenuMapInfo mapInfoMenu;
	public IngameGameClearController gameClearMenu;
	public IngameGameOverController gameOverMenu;
	public IngameHighScoreController highscoreMenu; 
	public IngameMenuShopController shopMenu;
	public IngameBonusController bonusMenu;
	public IngameNewGameMenu newGameMenu;


	public LoadingController loading;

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

	void Start()
	{
		InitObject();
		StartCoroutine(LateInit());
	}

	IEnumerator LateInit()
	{
		// The one-frame wait lets panels that set themselves up in their own Start finish before
		// CreateNewGame shows the HUD.
		yield return null;
		CreateNewGame();
	}

	void Update()
	{
		HandleBackey ();
	}

	#endregion

	#region Methods

	private void HandleBackey()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape is ignored while the game-over, game-clear, bonus or new-game panel is faded
			// in, so those panels are left only through their buttons.
			if (gameOverMenu.currentState == MenuState.DoFadeIn ||
				gameClearMenu.currentState == MenuState.DoFadeIn ||
				bonusMenu.currentState == MenuState.DoFadeIn ||
				newGameMenu.currentState == MenuState.DoFadeIn) {
				return;
			}
            
			GameHelper.Instance.menuManager.Back ();
		}
	}

	public void InitObject()
	{
		menulist = new List<BaseMenuController>();
		menulist.Add(hudMenu);
		menulist.Add(ingameMainMenu);
		menulist.Add(optionMenu);
		menulist.Add(mapMenu);
		menulist.Add(mapInfoMenu); 
		menulist.Add(gameClearMenu); 
		menulist.Add(gameOverMenu);
		menulist.Add(highscoreMenu);
		menulist.Add(shopMenu);
		menulist.Add(bonusMenu);
		menulist.Add(newGameMenu);
		
	}

	public void ShowLoadingAnim(bool IsShow)
	{
		loading.gameObject.SetActive(IsShow);
	}

	public void CreateNewGame()
	{	
		// Resets timeScale in case a previous pause left it at 0.
		Time.timeScale = 1f;
		Main.Instance.CreateNewGame();
		ShowHudMenu();
		ShowLoadingAnim(false);
		if (APIConsts.musicEnabled == APIConsts.TRUE) {
			GameHelper.Instance.soundManager.EnableSound (enmSoundType.MUSIC, true);
		}

		// The banner spans the full screen width and a tenth of its height, e.g. 192 pixels on a
		// 1920-pixel-high screen.
		GameHelper.Instance.AdManager.ShowBanner (AdPosition.TOP, Screen.width, Screen.height/10);
	}
	public void ShowMenu(GameConst.GameMenu menuName, MenuState state = MenuState.DoFadeIn)
	{		
		foreach (BaseMenuController menu in menulist) {
			// A panel is selected only when its runtime class name equals the enum name, e.g.
			// GameMenu.IngameGameOverController selects gameOverMenu; NONE matches no panel, so
			// HideMenu fades every one out.
			if (menu.GetType().Name != menuName.ToString()) {
				menu.DoFadeOut();
			} else {

				
				menu.HandleMenuState(state);
				if(state == MenuState.DoFadeIn && menuName == GameConst.GameMenu.IngameHUDMenuController)
				{
					// Showing the HUD undoes the timeScale of 0 set by the pause button.
					Time.timeScale = 1;
				}
				

			}
		}
	}

	public void HideMenu()
	{
		ShowMenu(GameConst.GameMenu.NONE);
	}

	public void ShowHudMenu()
	{	
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameHUDMenuController,false);


	}
	public void ShowIngameMenu()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameMainMenuController,false);
	}

	public void ShowMapMenu()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameMenuMap,false);
	}

	public void ShowMapInfoMenu()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameMenuMapInfo,false);
	}
	public void ShowShopMenu()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameMenuShopController,false); 
	}
	public void ShowHighScore()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameHighScoreController,false); 
	}
	public void ShowBonusMenu()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameBonusController,false); 
	}

	public void ShowOptionMenu()
	{
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameMenuOption,false); 
	}

	public void ShowGameClearMenu()
	{ 
		Instance.gameClearMenu.UpdateText ();
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameGameClearController,false); 
	}
	public void ShowGameOverMenu()
	{
		Instance.gameOverMenu.UpdateTitleText (false);
		Instance.gameOverMenu.UpdateText ();
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameGameOverController,false);
		
	}
	#endregion
}
