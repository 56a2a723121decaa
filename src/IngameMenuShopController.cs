/*
 * In-game shop panel: after ads are removed it refreshes the pause menu, returns to that menu if
 * the shop is showing, and hides the top banner.
 */
using UnityEngine;

public class IngameMenuShopController : MenuShop
{
    #region UnityMethods
    void Start()
    {
        Initialize(); 
        RegisterRemoveAdsEvent();
    }
	#endregion

	#region Methods 
	public override void OnRemoveAdsFinished ()
	{
		IngameMenuManager.Instance.ingameMainMenu.RefreshButton();
		
		if (this.currentState == MenuState.DoFadeIn)
			GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameMainMenuController,false); 

		if(APIConsts.IsRemovedAds == APIConsts.TRUE)
			GameHelper.Instance.AdManager.HideBanner(AdPosition.TOP);
	}
	#endregion
}
