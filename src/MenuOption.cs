/*
 * Options menu that switches music and sound on or off and keeps each button label in step with
 * its APIConsts flag. Each toggle updates the sound manager and the flag together and then
 * relabels from the flag, so the flag must change before the label is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuOption : BaseMenuController
{
    public Text musicButtonText;
	public Text soundButtonText;

    // Use this for initialization
    void Start()
    {
        SetMusicBtnTitle();

		SetSoundBtnTitle();

        Initialize();
    }

    public void OnMusicBtnClicked()
    {
        // Any value other than FALSE counts as on here and is switched off, while the label shows
        // ON only for TRUE.
        if (APIConsts.musicEnabled == APIConsts.FALSE)
        {
            GameHelper.Instance.soundManager.EnableSound(enmSoundType.MUSIC, true);

            APIConsts.musicEnabled = APIConsts.TRUE;

        }
        else
        {
            GameHelper.Instance.soundManager.EnableSound(enmSoundType.MUSIC, false);

            APIConsts.musicEnabled = APIConsts.FALSE;
        }

        Utils.PlaySound(GameConst.GameSound.sfx_button);

		SetMusicBtnTitle();
    }

    public void OnSoundBtnClicked()
    {
		if (APIConsts.soundEnabled == APIConsts.FALSE)
		{
			GameHelper.Instance.soundManager.EnableSound(enmSoundType.SOUND, true);

			APIConsts.soundEnabled = APIConsts.TRUE;

		}
		else
		{
			GameHelper.Instance.soundManager.EnableSound(enmSoundType.SOUND, false);

			APIConsts.soundEnabled = APIConsts.FALSE;
		}

		SetSoundBtnTitle();
        
        Utils.PlaySound(GameConst.GameSound.sfx_button);
    }

    public void OnBackBtnClicked()
    {
        Utils.PlaySound(GameConst.GameSound.sfx_button);

        // In the main-menu scene it unwinds straight to MainMenu; in the action scene it steps
        // back one level; in other scenes it only plays the click.
        if (GameConst.CurrentScene == GameConst.SCENE.MainMenu)
        {
            GameHelper.Instance.menuManager.BackToMainMenu();
        }
        else if (GameConst.CurrentScene == GameConst.SCENE.ActionPhase)
        {
			GameHelper.Instance.menuManager.Back();
        }
    }

	private void SetSoundBtnTitle()
	{
		if (APIConsts.soundEnabled == APIConsts.TRUE) {
			soundButtonText.text = "SOUND: ON";
		} else {
			soundButtonText.text = "SOUND: OFF";
		}
	}

	private void SetMusicBtnTitle()
	{
		if (APIConsts.musicEnabled == APIConsts.TRUE) {
			musicButtonText.text = "MUSIC: ON";
		} else
			musicButtonText.text = "MUSIC: OFF";
	}
}
