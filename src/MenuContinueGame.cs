/*
 * Panel holding four mode buttons assigned in the editor; its close button plays the back sound
 * and calls the menu manager's Back.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuContinueGame : BaseMenuController
{

	#region Variables
	public Button btnEndless;
    public Button btnTimeTrial;
    public Button btnStomped;
    public Button btnFossil;

	#endregion



    #region UnityMethods
    void Start()
    {
        Initialize();
		Init ();


    }

	#endregion

	#region Methods
	public void Init()
	{
	}

	public void OnBtnCloseClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button_back);
		GameHelper.Instance.menuManager.Back();
	}
	#endregion
}
