/*
 * In-game high-score panel; on Start it sets itself up and subscribes for score data.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngameHighScoreController : MenuHighScoreController
{
  
	#region UnityMethods

	void Start()
	{
		Initialize();
		InitData();
	}

	#endregion
	
}
