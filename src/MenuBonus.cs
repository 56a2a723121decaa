/*
 * Bonus panel that calls AddBonus each time a state change leaves it faded in; OK returns to the
 * main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MenuBonus : BaseMenuController
{
	#region UnityMethods
	void Start()
	{
		Initialize();
	}
	#endregion

	#region Methods
	public override void HandleMenuState(MenuState state) {
		// Exceptions from the state change are logged, not rethrown.
		try{
			base.HandleMenuState (state);
			if (this.currentState == MenuState.DoFadeIn) {
				AddBonus ();
			}
		}catch(Exception e)
		{

			Debug.LogError (e.Message);
		}
    }

	private void AddBonus()
	{
		 
	}

	public void OnOKClicked()
	{
		MainMenuManager.Instance.ShowMainMenu ();
	}
	#endregion
}
