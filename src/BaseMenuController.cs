/*
 * Base for menus whose Animator triggers are named after MenuState values: a state change plays
 * the button sound unless idle and fires the matching trigger, while repeats are ignored.
 * Initialize must run first to fetch the Animator.
 */
using UnityEngine;

public class BaseMenuController : MonoBehaviour {
	private Animator anim;
	public bool UseRealUpdateMode;
	public MenuState currentState = MenuState.DoIdle;
	GameConst.GameSound sound = GameConst.GameSound.sfx_button;

	public virtual void Initialize()
	{
		anim = GetComponent<Animator> ();
		// Unscaled time lets fades play while Time.timeScale is 0.
		if (UseRealUpdateMode) {
			anim.updateMode = AnimatorUpdateMode.UnscaledTime;
		}
	}
	
	public virtual void HandleMenuState(MenuState state)
	{
		if (currentState != state) {
			currentState = state;			
			if(state != MenuState.DoIdle && sound != GameConst.GameSound.NONE)
			{
				GameHelper.Instance.soundManager.PlaySound(sound.ToString(),enmSoundType.SOUND,false);
			}
			anim.SetTrigger(state.ToString());
		}
	}
	
	public void DoFadeIn()
	{
		HandleMenuState (MenuState.DoFadeIn);
	}

	public void DoFadeOut()
	{
		// Fade-out follows only a fade-in; any other state goes straight to idle.
		if (currentState == MenuState.DoFadeIn) {
			HandleMenuState (MenuState.DoFadeOut);
		} else {
			HandleMenuState (MenuState.DoIdle);
		}
	}
	

}
