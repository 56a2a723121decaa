/*
 * Pause menu shown during play: each button plays the click sound and hands navigation to the
 * global menu manager, and RefreshButton hides the shop button once ads are removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngameMainMenuController : BaseMenuController
{
	#region Variables
	public Button btnMap;
	public Button btnShop;
	#endregion



	#region UnityMethods

	void Start()
	{
		Initialize();
		// RefreshButton runs here and again from IngameMenuShopController after an ads removal, so
		// the shop button can disappear while this menu already exists.
		RefreshButton ();
		InitData();
	}

	#endregion


	#region Methods

	private void InitData()
	{

	}

	public void OnNewGameButtonClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		Utils.ResetData();
		IngameMenuManager.Instance.newGameMenu.UpdateText();
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameNewGameMenu,false);
	}
	public void OnOptionButtonClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameMenuOption,false);
	}
	public void OnMainMenuButtonClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MainMenu,false);
	}
	public void OnShopButtonClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameMenuShopController,false);
	}
	public void OnBackButtonClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.Back();
	}


	public void RefreshButton()
	{
		// The shop button is only ever deactivated here, never turned back on.
		if (APIConsts.IsRemovedAds == APIConsts.TRUE) {
			btnShop.gameObject.SetActive (false);
		}
	}
	#endregion
	
}
