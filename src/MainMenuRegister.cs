/*
 * Registration panel: a non-empty name is stored and sent to the server, and when the user-info
 * reply arrives without error, the returned id and name overwrite APIConsts.
 */
using UnityEngine;
using UnityEngine.UI;
using DataManager;

public class MainMenuRegister : BaseMenuController
{
	#region Variables

	private D7DAPIController API;
	public InputField textbox;


	#endregion
    #region UnityMethods

	void Start()
	{
		Initialize();
		API = GameHelper.Instance.userManager;
		API.mUserInfo.OnDataArrived += new DataManager.BaseDataController.WWWSenderHandler(OnRegisterCompleted);   
	}

	#endregion

	#region Methods
	public void Register()
	{
		// An empty name is ignored without sound; text of only spaces passes this check.
		if(textbox.text != string.Empty)
		{
			Utils.PlaySound(GameConst.GameSound.sfx_button);
			APIConsts.userName = textbox.text;
			API.CreateUserInServer(APIConsts.deviceid,APIConsts.userName);
			// Navigation happens at once, without waiting for the reply handled in
			// OnRegisterCompleted.
			GameHelper.Instance.menuManager.BackToMainMenu();
		}
	}

	private void OnRegisterCompleted(WWW request)
	{ 
		if (string.IsNullOrEmpty(request.error)) 
		{
			APIConsts.userid = API.mUserInfo.Data.ID;
			APIConsts.userName = API.mUserInfo.Data.UserName;			
		}
	}
	#endregion
}
