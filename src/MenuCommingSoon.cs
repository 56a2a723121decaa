/*
 * Panel whose only action is its back button, which returns to the main menu.
 */
using UnityEngine;

public class MenuCommingSoon : BaseMenuController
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

	public void OnBackButtonClicked()
	{
		GameHelper.Instance.menuManager.BackToMainMenu();
	}
	#endregion
}
