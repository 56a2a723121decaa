/*
 * In-game map panel; it keeps MenuMap's close handling and only initializes on Start.
 */
using UnityEngine;

 public class IngameMenuMap : MenuMap
{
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
