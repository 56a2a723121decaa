/*
 * Game-clear menu: Start sets up its Animator through BaseMenuController, and its buttons go
 * through GameHelper's menu manager to the next level, a fresh game, high scores, options or the
 * main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngameGameClearController : BaseMenuController {
	public Text yourScoreText;
	public Text highScoreText;
	public Text nextTargetText;
	// Use this for initialization
	void Start () {
		base.Initialize ();
	}

	public void OnContinueButtonClicked()
	{
		GameHelper.Instance.menuManager.LoadLevel (GameConst.SCENE.ActionPhase);
	}

	public void OnNewGameButtonClicked()
	{
		// Run state is reset first, so the new-game menu's UpdateText, called next, sees the
		// starting values.
		Utils.ResetData ();
		IngameMenuManager.Instance.newGameMenu.UpdateText ();
		GameHelper.Instance.menuManager.ShowMenu (GameConst.GameMenu.IngameNewGameMenu,false);
	}

	public void OnHighScoreButtonClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		IngameMenuManager.Instance.highscoreMenu.GetTopHighScore ();
		GameHelper.Instance.menuManager.ShowMenu (GameConst.GameMenu.IngameHighScoreController,false);
	}

	public void OnOptionButtonClicked()
	{
	Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.ShowMenu (GameConst.GameMenu.IngameMenuOption,false);
	}
		
	public void OnMainMenuButtonClicked()
	{
	Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.ShowMenu (GameConst.GameMenu.MainMenu,false);
	}

	/// <summary>
	/// Nothing refreshes these texts by itself; call this after score, high score or target change.
	/// </summary>
	public void UpdateText()
	{
		yourScoreText.text 		= APIConsts.Score.ToString();
		highScoreText.text 		= APIConsts.highScore.ToString();
		nextTargetText.text 	= APIConsts.target.ToString();
	}
}
