/*
 * Difficulty picker: each button stores its difficulty in APIConsts.gameLevel, plays a click and
 * loads the action scene, while Back returns to the previous menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuSelectLevel : BaseMenuController {

    public Button easy;
    public Button normal;
    public Button hard;

	// Use this for initialization
	void Start () {
        Initialize();
	}

    public void OnButtonEasyClicked()
    {
        // Stored as the enum's int value, the same gameLevel that MenuSelectGameMode compares
        // against its shield, bomb and bonus thresholds.
        APIConsts.gameLevel = (int)APIConsts.GameLevel.EASY;

        Utils.PlaySound(GameConst.GameSound.sfx_button);

        Utils.LoadLevel(GameConst.SCENE.ActionPhase);
    }

    public void OnButtonHardClicked()
    {
        APIConsts.gameLevel = (int)APIConsts.GameLevel.HARD;

        Utils.PlaySound(GameConst.GameSound.sfx_button);

        Utils.LoadLevel(GameConst.SCENE.ActionPhase);
    }

    public void OnButtonNormalClicked()
    {
        APIConsts.gameLevel = (int)APIConsts.GameLevel.NORMAL;

        Utils.PlaySound(GameConst.GameSound.sfx_button);

        Utils.LoadLevel(GameConst.SCENE.ActionPhase);
    }

    public void OnButtonBackClicked()
    {
        Utils.PlaySound(GameConst.GameSound.sfx_button_back);

        GameHelper.Instance.menuManager.Back();
    }


}
