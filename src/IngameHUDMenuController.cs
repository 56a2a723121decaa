/*
 * Holds the in-game heads-up labels and rewrites each one on request from the shared APIConsts
 * values; time arrives as a preformatted string. The pause button freezes play and opens the
 * in-game menu.
 */
using UnityEngine;

using UnityEngine.UI;

public class IngameHUDMenuController : BaseMenuController
{
	#region Variables

	public Text scoreText;
	public Text timeText;
	public Text levelText;
	public Text targetText;

	#endregion



	#region UnityMethods

	void Start()
	{
		Initialize();
	}

	#endregion


	#region public Methods

	public void UpdateScore()
	{
		scoreText.text = "Score: " + APIConsts.Score.ToString();
	}

	public void UpdateTime(string time)
	{
		timeText.text = "Time: " + time;
	}

	public void UpdateLevel()
	{
		levelText.text = "Level " + APIConsts.gameLevel.ToString();
	}

	public void UpdateTarget()
	{
		targetText.text = "Target: " + APIConsts.target.ToString();
	}

	public void OnPauseButtonClicked()
	{
		Utils.PlaySound(GameConst.GameSound.sfx_button);
		// A timeScale of 0 halts scaled time; IngameMenuManager.ShowMenu sets it back to 1 when
		// the HUD is faded in again.
		Time.timeScale = 0;
		GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.IngameMainMenuController,false);
	}
	#endregion
}
