/*
 * Update prompt panel that opens a store rating link chosen by build type and returns to the main
 * menu on back.
 */
using UnityEngine;

public class MainMenuUpdateVersion : BaseMenuController
{

    #region UnityMethods

    void Start()
    {
		Initialize();
    }

    void Update()
    {

    }

	#endregion


	#region Methods

	public void OpenRateLink()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		// ISAMAZONBUILD picks which store link is opened.
		if(APIConsts.ISAMAZONBUILD)
		{
			Application.OpenURL(APIConsts.AMAZONSTORE_RATE_LINK);
		}else{
			Application.OpenURL(APIConsts.ANDROID_RATE_LINK);
		}
    }

	public void OnBackButtonClicked()
	{
		GameHelper.Instance.menuManager.BackToMainMenu();
	}
	#endregion
}
