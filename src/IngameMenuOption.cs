/*
 * In-game options panel; it adds nothing to the MenuOption behaviour it inherits.
 */
using UnityEngine;

 public class IngameMenuOption : MenuOption
{
	#region Variables
	#endregion



	#region UnityMethods

	#endregion
	

	#region Methods
	#endregion
}
