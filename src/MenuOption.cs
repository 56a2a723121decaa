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
        if (APIConsts.musicEnabled == 0)
        {
            GameHelper.Instance.soundManager.EnableSound(enmSoundType.MUSIC, true);

            APIConsts.musicEnabled = 1;

        }
        else
        {
            GameHelper.Instance.soundManager.EnableSound(enmSoundType.MUSIC, false);

            APIConsts.musicEnabled = 0;
        }

        Utils.PlaySound(GameConst.GameSound.sfx_button);

		SetMusicBtnTitle();
    }

    public void OnSoundBtnClicked()
    {
		if (APIConsts.soundEnabled == 0)
		{
			GameHelper.Instance.soundManager.EnableSound(enmSoundType.SOUND, true);

			APIConsts.soundEnabled = 1;

		}
		else
		{
			GameHelper.Instance.soundManager.EnableSound(enmSoundType.SOUND, false);

			APIConsts.soundEnabled = 0;
		}

		SetSoundBtnTitle();
        
        Utils.PlaySound(GameConst.GameSound.sfx_button);
    }

    public void OnBackBtnClicked()
    {
        Utils.PlaySound(GameConst.GameSound.sfx_button);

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
		if (APIConsts.soundEnabled == 1) {
			soundButtonText.text = "SOUND: ON";
		} else {
			soundButtonText.text = "SOUND: OFF";
		}
	}

	private void SetMusicBtnTitle()
	{
		if (APIConsts.musicEnabled == 1) {
			musicButtonText.text = "MUSIC: ON";
		} else
			musicButtonText.text = "MUSIC: OFF";
	}
}
