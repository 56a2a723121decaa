/*
 * Front-screen menu whose buttons play a click sound and open other panels through the global menu
 * manager or MainMenuManager. Shortly after Start it hides the shop button if ads have been
 * removed.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : BaseMenuController {

	#region Variables
	public UnityEngine.UI.Button btncoutinueGame; 
	public UnityEngine.UI.Button btnShop;
	#endregion

    #region UnityMethods

    void Start()
    {
		Initialize();
		StartCoroutine(LateInit());
    }

	IEnumerator LateInit()
	{
		// The ads flag is read after a 0.1-second wait, not during Start itself.
		yield return new WaitForSeconds(.1f);
		RefreshButton ();
    }

	public void RefreshButton()
	{
		// The shop button is only deactivated here, never reactivated.
		if (APIConsts.IsRemovedAds == APIConsts.TRUE) {
			btnShop.gameObject.SetActive (false);
		}
	}
	#endregion

	#region Methods

	public void OnNewGameBtnClicked()
	{ 
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuSelectGameMode,false);

	}
	
	public void OnOptionBtnClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuOption,false);
	}
	
	public void OnRateBtnClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		Utils.RateUs ();
	}
	
	public void OnExitBtnClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		MainMenuManager.Instance.ShowMenuExitPopup();
	}

	public void OnShopBtnClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuShop,false);
	}

	public void OnHighScoreBtnClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button); 
		// The score request is sent before the panel is shown, so the panel opens with its loading
		// icon on while the data is fetched.
		MainMenuManager.Instance.highScoreMenu.GetTopHighScore();
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuHighScoreController,false);
	}

	public void OnContinueGameBtnClicked()
	{
	}
	#endregion

}
