/*
 * In-game map-info panel that inherits MenuMapInfo's close button and initializes itself on Start.
 */
using UnityEngine;

 public class IngameMenuMapInfo : MenuMapInfo
{
	#region Variables
	#endregion



	#region UnityMethods

	void Start()
	{
		Initialize();
		
	}

	void Update()
	{
		
	}
	#endregion
	

	#region Methods
	#endregion
}
