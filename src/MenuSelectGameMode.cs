/*
 * Game-mode screen offering a new game, a continued game or level selection. Continuing sets the
 * shield, bomb and bonus flags from the stored level before loading the action scene; the flags
 * are only ever set here, never cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuSelectGameMode : BaseMenuController {

    public Button continueGame;

    public int shieldLevel = 2;

    public int bombLevel = 4;

    public int bonusLevelInterval = 4;

	// Use this for initialization
	void Start () {
		Initialize();

        // Continue can be clicked only when the stored end score is positive.
        continueGame.interactable  = APIConsts.levelEndScore > 0;
	}

    public void OnMode1BtnClicked()
    {
        Utils.PlaySound(GameConst.GameSound.sfx_button_back);

        GameHelper.Instance.menuManager.ShowMenu(GameConst.GameMenu.MenuSelectLevel);
    }

    public void OnBackBtnClicked()
    {
        Utils.PlaySound(GameConst.GameSound.sfx_button_back);

        GameHelper.Instance.menuManager.Back();
    }

    public void OnCreateNewGameClicked()
    {
        // Data is reset before the scene loads so the new game does not pick up the old values.
        Utils.ResetData();

        Utils.PlaySound(GameConst.GameSound.sfx_button_back);
        
        Utils.LoadLevel(GameConst.SCENE.ActionPhase);
    }

    public void OnContinueGameClicked()
    {
        if (APIConsts.gameLevel >= shieldLevel)
        {
            APIConsts.isShield = APIConsts.TRUE;
        }

        if (APIConsts.gameLevel >= bombLevel)
        {
            APIConsts.isBomb = APIConsts.TRUE;
        }

        // Example with the default interval 4: level 8 sets the bonus, level 6 does not, and level
        // 0 is excluded by the first check.
        if (APIConsts.gameLevel > 0 && APIConsts.gameLevel % bonusLevelInterval == 0)
        {
            APIConsts.isBonus = APIConsts.TRUE;
        }

        Utils.PlaySound(GameConst.GameSound.sfx_button_back);

        Utils.LoadLevel(GameConst.SCENE.ActionPhase);
    }
}
