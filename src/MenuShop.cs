/*
 * Shop menu that starts the remove-ads purchase or a restore and reacts when either one finishes.
 * Handlers are attached in Start and detached in OnDestroy; a finished removal and a successful
 * restore both end in OnRemoveAdsFinished, which refreshes the main menu, leaves the shop and
 * hides the top banner.
 */
using UnityEngine;

public class MenuShop : BaseMenuController
{
    // Use this for initialization
    void Start()
    {
        Initialize();

        RegisterRemoveAdsEvent();
    }

    public void OnCloseBtnClicked()
    {
        Utils.PlaySound(GameConst.GameSound.sfx_button);
        GameHelper.Instance.menuManager.Back();
    }

    public void OnRemoveAdsBtnClicked()
    {
        Utils.PlaySound(GameConst.GameSound.sfx_button);
        // The flag is set before the purchase call; the result arrives later through
        // OnRemoveAdsFinished.
        GameConst.isRemoveAdsFromIAP = true;
        SoomlaManager.Instance.RemoveAds();
    }

    public void OnRestoreBtnClicked()
    {
        Utils.PlaySound(GameConst.GameSound.sfx_button);
        SoomlaManager.Instance.RestorePurchases();
    }

    public void RegisterRemoveAdsEvent()
    {
        SoomlaManager.Instance.OnRemoveAdsFinished += OnRemoveAdsFinished;

        Soomla.Store.StoreEvents.OnRestoreTransactionsFinished += onRestoreFinished;
    }

    public void UnRegisterRemoveAdsEvent()
    {
        SoomlaManager.Instance.OnRemoveAdsFinished -= OnRemoveAdsFinished;

        Soomla.Store.StoreEvents.OnRestoreTransactionsFinished -= onRestoreFinished;
    }

    public virtual void OnRemoveAdsFinished()
    {
        // Purchase success
        MainMenuManager.Instance.mainMenu.RefreshButton();

        // Close shop menu after user request remove ads.
        if (currentState == MenuState.DoFadeIn)
        {
            GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MainMenu);
        }

        // The banner is hidden only when the stored remove-ads flag is TRUE.
        if (APIConsts.IsRemovedAds == APIConsts.TRUE)
        {
            GameHelper.Instance.AdManager.HideBanner(AdPosition.TOP);
        }
    }

    private void onRestoreFinished(bool success)
    {
        // A failed restore is ignored.
        if (success)
        {
            OnRemoveAdsFinished();
        }
    }

    void OnDestroy()
    {
        // Detaching keeps the store events from calling into a destroyed menu.
        UnRegisterRemoveAdsEvent();
    }
}
