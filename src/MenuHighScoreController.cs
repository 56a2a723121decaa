/*
 * Leaderboard panel: GetTopHighScore clears old rows, shows the loading icon and requests top
 * scores, and OnHighScoreDataArrived, subscribed in InitData and removed in OnDestroy, builds one
 * row per returned user from the template. Each row shows that user's score for the current game
 * mode; a failed request shows the internet warning instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using DataManager;

public class MenuHighScoreController : BaseMenuController {
	#region Variables
	public GameObject userScoreTemplate;
	public GameObject goInternetWarning;
	public GameObject goLoadingIcon;
	private ArrayList arrScoreText;
	#endregion

	#region UnityMethods

	void Start()
	{
		Initialize();
		InitData();


	}

	#endregion


	#region Methods 
	public void InitData()
	{
		goLoadingIcon.SetActive(false);
		GameHelper.Instance.soundManager.StopSounds(enmSoundType.SOUND);
		GameHelper.Instance.userManager.mTopHighScore.OnDataArrived += new DataManager.BaseDataController.WWWSenderHandler (OnHighScoreDataArrived); 
	}

	private void CreateTopUserHighScore (int length)
	{ 
		// Clearing the list drops only the references; Clear destroys the old row objects before
		// each request.
		if (arrScoreText == null) {
			arrScoreText = new ArrayList ();
		} else {
			arrScoreText.Clear ();
		}
		Vector3 pos = new Vector3 (0, 150, 0);
		Vector3 scale = new Vector3 (1, 1, 1);
		
		for (int i = 0; i < length; i++) { 
			GameObject userScore = (GameObject)Instantiate (userScoreTemplate);
			userScore.transform.SetParent (this.transform);
			userScore.transform.localPosition = pos;
			userScore.transform.localScale = scale;
			// Rows stack downward 40 units apart starting at y = 150, so the third row sits at 150
			// - 2*40 = 70.
			pos = pos - new Vector3 (0, 40, 0);
			arrScoreText.Add (userScore);
		} 
		
	}


	public void GetTopHighScore()
	{
		try{
			Clear(); 
			goLoadingIcon.SetActive(true);
			goInternetWarning.SetActive(false);
			GameHelper.Instance.userManager.GetTopHighScore();
		}catch(UnityException e)
		{
			Debug.LogError(e.Message);
		} 
	}

	private void OnHighScoreDataArrived(WWW request)
	{
		try{  
			if (string.IsNullOrEmpty(request.error)) 
			{
				UserInfo[] userInfoList = GameHelper.Instance.userManager.mTopHighScore.Data.GetUserInfos;
               
				// With an empty list no rows are built, and the icon and warning are just hidden.
				if (userInfoList.Length > 0) {
					CreateTopUserHighScore (userInfoList.Length);  
					 
					for(int i=0;i<userInfoList.Length;i++) 
					{
						
						
						GameObject score = (GameObject)arrScoreText[i];
						
						HighScoreUserController cp = score.GetComponent<HighScoreUserController>();
						
						
						string Username = userInfoList[i].UserName.ToString(); 
						int returnScore = 0;
						// If several entries share the current mode, the last one wins; with none,
						// the row shows 0.
						foreach(DataManager.HighScore hs in userInfoList[i].highScores)
						{
							if(hs.ModeID == APIConsts.gameMode)
							{
								returnScore = hs.Score;
							}
						}
						cp.UpdateText(Username,returnScore.ToString());
					}
					
				}
				goInternetWarning.SetActive(false);
				goLoadingIcon.SetActive(false);
			}else{
				Debug.Log("Internet is not Available");
				
				goInternetWarning.SetActive(true);
				goLoadingIcon.SetActive(false);
			}
		}catch(Exception e)
		{
			// An error while building rows is logged, and the icon and warning steps after that
			// point do not run.
			Debug.Log(e.Message);
		}

		
	}

	public void OnCloseBtnClicked()
	{ 
		Utils.PlaySound(GameConst.GameSound.sfx_button_back);

		if(goLoadingIcon.activeSelf)
		{
			goLoadingIcon.SetActive(false);
		}

		GameHelper.Instance.menuManager.Back ();
	}

	void OnDestroy()
	{
		// Removing a new delegate over the same method detaches the handler added in InitData, so
		// a destroyed panel is no longer called back.
		GameHelper.Instance.userManager.mTopHighScore.OnDataArrived -= new DataManager.BaseDataController.WWWSenderHandler(OnHighScoreDataArrived);
	}
	
	void Clear()
	{
		// GetComponentsInChildren skips inactive children by default, so only rows that are active
		// are found and destroyed.
		HighScoreUserController[] highScores = this.GetComponentsInChildren<HighScoreUserController>();
		
		if(highScores != null)
		{
			foreach (HighScoreUserController highScore in highScores)
			{
				Destroy(highScore.gameObject);
			}
		}

	}

	#endregion

}
