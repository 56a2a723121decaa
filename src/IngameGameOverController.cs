/*
 * Drives the game-over panel: it fills its score, high-score and target labels from the shared
 * APIConsts fields, sets its title, and routes each button to a scene reload or another menu
 * through the global menu manager. IngameMenuManager.ShowGameOverMenu calls UpdateTitleText and
 * then UpdateText before showing the panel, so the labels hold the values from that moment and are
 * not refreshed later.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngameGameOverController : BaseMenuController
{
	#region Variables

	public Text yourScoreText;
	public Text highScoreText;
	public Text targetText;
	public Text titleText;

	#endregion



	#region UnityMethods

	void Start()
	{
		Initialize();
	}

	#endregion

	#region Methods 

	public void OnRetryButtonClicked()
	{ 
		// Score is restored from levelEndScore before the action scene reloads, so the retry
		// starts from that stored value and not from whatever Score holds now.
		APIConsts.Score = APIConsts.levelEndScore;
		GameHelper.Instance.menuManager.LoadLevel(GameConst.SCENE.ActionPhase);
	}

	public void OnNewGameButtonClicked()
	{
		// Data is reset before the new-game panel refreshes its label, so the label shows
		// APIConsts.target as it stands after the reset.
		Utils.ResetData();
		IngameMenuManager.Instance.newGameMenu.UpdateText();
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameNewGameMenu,false);
	}



	public void OnMainMenuButtonClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MainMenu,false);
	}

	public void OnHighScoreButtonClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		IngameMenuManager.Instance.highscoreMenu.GetTopHighScore();
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameHighScoreController,false);
	}

	public void OnShareFaceBookButtonClicked()
	{
	}

	public void OnOptionButtonClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameMenuOption,false);
	}

	public void OnShopButtonClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameMenuShopController,false);
	}

	public void OnCloseButtonClicked ()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		GameHelper.Instance.menuManager.Back ();
	}

	public void UpdateText()
	{
		yourScoreText.text = APIConsts.Score.ToString ();
		highScoreText.text = APIConsts.highScore.ToString ();
		targetText.text = APIConsts.target.ToString ();
	}

	public void UpdateTitleText(bool isBombHit = false)
	{
		// The alternate title is used only for a bomb hit; ShowGameOverMenu passes false, so that
		// path shows the normal title.
		if(isBombHit)
			titleText.text = "BOOOM";
		else
			titleText.text = "GAME OVER";
	}
	#endregion
}
