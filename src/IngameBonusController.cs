/*
 * Initialises its base on Start; the OK button does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngameBonusController : MenuBonus {
	public Text headerText;
	void Start () {
		base.Initialize ();
	}
	void Update () {
	
	}

	public void OnOKButtonClicked()
	{
	}
}
