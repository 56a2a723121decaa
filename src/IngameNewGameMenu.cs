/*
 * Panel shown before a new run: it displays the target, and its buttons either reset data and
 * reload the action scene or load the main-menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngameNewGameMenu : BaseMenuController
{
	#region Variables
	public Text targetText;

	#endregion

	#region UnityMethods
	void Start()
	{
		Initialize();
	}
	#endregion

	#region Methods 

	public void OnPlayButtonClicked()
	{
		Utils.ResetData();
		GameHelper.Instance.menuManager.LoadLevel(GameConst.SCENE.ActionPhase);
	}

	public void OnMainMenuButtonClicked()
	{
		GameHelper.Instance.menuManager.LoadLevel(GameConst.SCENE.MainMenu);
	}

	public void UpdateText()
	{
		targetText.text = "Target: " + APIConsts.target.ToString();
	}
	#endregion
}
