/*
 * Map panel whose close button plays the click sound and steps back through the global menu
 * manager; the in-game map derives from it.
 */
using UnityEngine;

public class MenuMap : BaseMenuController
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

	public void OnCloseBtnClicked()
	{ 
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.Back ();
	}

	#endregion
}
