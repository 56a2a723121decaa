using UnityEngine;

 public class IngameMenuOption : MenuOption
{
	#region Variables
	#endregion



	#region UnityMethods

	void Start()
	{
		Initialize();
       
	}
	#endregion
	

	#region Methods
	#endregion
}
