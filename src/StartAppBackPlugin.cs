/*
 * Preloads a full-screen ad on start, and when Escape is released, quits the app unless the ad
 * service handles the back press itself.
 */
using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour
{

	void Start()	
	{
		StartAppWrapper.loadAd();
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (!StartAppWrapper.onBackPressed(gameObject.name))
			{
				this.exit();
			}
		} 
	}

	void exit()
	{
		Application.Quit();
	}
}
