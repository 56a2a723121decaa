/*
 * Exit confirmation: Yes plays the click sound and quits the application; No plays it and returns
 * to the main menu.
 */
using UnityEngine;

public class MenuExitPopup : BaseMenuController
{
    #region UnityMethods

    void Start()
    {
        Initialize();
    }

	#endregion

	#region Methods

	public void OnYesBtnClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		Application.Quit ();
	}

	public void OnNoBtnClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.BackToMainMenu();
	}
    #endregion
}
