/*
 * Runs each server request only after a token refresh. Every public request method queues its task
 * name and starts a refresh. When the refresh response arrives, RefreshToken_OnDataArrival takes
 * the oldest queued task and either starts that controller's request or passes the failed request
 * to it. Start attaches that handler, creates the queue and calls InitData.
 */
using UnityEngine;
using System.Collections;
using DataManager;

public class D7DAPIController : MonoBehaviour {

	public UserInfoController mUserInfo;
	public HighScoreController mCurrentHighScore;
	public AppConfigController mCurrentVersion;
	public TopHighScoreController mTopHighScore;
	public RefreshTokenController mRefreshToken;
	public AdsController mAdServer;

	/// <summary>
	/// Passed as the timeout to every request started from this controller.
	/// </summary>
	private float timeout = 10f;
	/// <summary>
	/// Pending task names in call order; each refresh-token response consumes the oldest one.
	/// </summary>
	private System.Collections.Generic.Queue<string> taskQueue;
	private enum TASK_ID{
		GET_ADS_CONFIG,
		GET_REFRESH_TOKEN,
		UPDATE_HIGH_SCORE,
		CREATE_USER,
		UPDATE_USER_TRACKING,
		GET_TOP_HIGHSCORE,
		GET_CURRENT_VERSION
	}
	// Use this for initialization
	void Start () {
		mRefreshToken.OnDataArrived += RefreshToken_OnDataArrival;
		InitTaskQueue();
		InitData();
	}

	/// <summary>
	/// Assigns each Data property to itself; for AdsController and AppConfigController the getter
	/// creates a default object when data is null, so this leaves them holding an object.
	/// </summary>
	public void InitData(){
		mUserInfo.Data = mUserInfo.Data;
		mCurrentHighScore.Data = mCurrentHighScore.Data;
		mCurrentVersion.Data = mCurrentVersion.Data;
		mTopHighScore.Data = mTopHighScore.Data;
		mRefreshToken.Data = mRefreshToken.Data;
		mAdServer.Data = mAdServer.Data;
	}

	public void UpdateHighScoreInServer(){
		InitTaskQueue();
		// A task already waiting is not queued twice, and no extra token refresh is started for
		// it; the same check guards every request method.
		if(!taskQueue.Contains(TASK_ID.UPDATE_HIGH_SCORE.ToString())){
			taskQueue.Enqueue(TASK_ID.UPDATE_HIGH_SCORE.ToString());
			GetRefreshToken();
		}
	}

	public void UpdateUserTrackingInServer(){
		InitTaskQueue();
		if(!taskQueue.Contains(TASK_ID.UPDATE_USER_TRACKING.ToString())){
			taskQueue.Enqueue(TASK_ID.UPDATE_USER_TRACKING.ToString());
			GetRefreshToken();
		}
	}

	public void CreateUserInServer(string deviceID, string username){
		InitTaskQueue();
		if(!taskQueue.Contains(TASK_ID.CREATE_USER.ToString())){
			taskQueue.Enqueue(TASK_ID.CREATE_USER.ToString());
			// User data is replaced only when the task is newly queued, so a second call while one
			// is pending keeps the first name.
			mUserInfo.Data = new UserInfo(deviceID: deviceID, username: username, password: APIConsts.DEFAULT_PASSWORD, email:APIConsts.DEFAULT_EMAIL, social_id: 0);
			GetRefreshToken();
		}
	}

	public void GetAdsConfig(){
		InitTaskQueue();
		if(!taskQueue.Contains(TASK_ID.GET_ADS_CONFIG.ToString())){
			taskQueue.Enqueue(TASK_ID.GET_ADS_CONFIG.ToString());
			GetRefreshToken();
		}
	}

	public void GetTopHighScore(){
		InitTaskQueue();
		if(!taskQueue.Contains(TASK_ID.GET_TOP_HIGHSCORE.ToString())){
			taskQueue.Enqueue(TASK_ID.GET_TOP_HIGHSCORE.ToString());
			GetRefreshToken();
		}
	}

	/// <summary>
	/// Starts a refresh without touching the queue; its response still consumes a queued task when
	/// it arrives.
	/// </summary>
	public void GetRefreshToken(){
		mRefreshToken.GetRefreshToken(timeout);
	}

	public void GetCurrentVersion(){
		InitTaskQueue();
		if(!taskQueue.Contains(TASK_ID.GET_CURRENT_VERSION.ToString())){
			taskQueue.Enqueue(TASK_ID.GET_CURRENT_VERSION.ToString());
			GetRefreshToken();
		}
	}

	/// <summary>
	/// Pairs each response with the earliest queued task, which assumes responses come back in
	/// request order. On success it sends that task's request, and on failure it hands the failed
	/// request to that task's controller through RaiseEventRequest. A response that arrives with an
	/// empty queue makes Dequeue throw, and that is caught and logged.
	/// </summary>
	void RefreshToken_OnDataArrival(WWW request){
		try{
			if(string.IsNullOrEmpty(request.error) && request.isDone){
				string taskid = taskQueue.Dequeue();
				TASK_ID task = (TASK_ID)System.Enum.Parse(typeof(TASK_ID),taskid);
				switch(task){
				case TASK_ID.CREATE_USER:
					mUserInfo.CreateUser(timeout);
					break;
				case TASK_ID.GET_ADS_CONFIG:
					mAdServer.GetAdsConfig(timeout);
					break;
				case TASK_ID.UPDATE_HIGH_SCORE:
					mCurrentHighScore.UpdateHighScore(timeout);
					break;
				case TASK_ID.UPDATE_USER_TRACKING:
					mCurrentHighScore.UpdateUserTracking(timeout);
					break;
				case TASK_ID.GET_TOP_HIGHSCORE:
					mTopHighScore.GetTopHighScore(APIConsts.gameMode, timeout);
					break;
				case TASK_ID.GET_CURRENT_VERSION:
					mCurrentVersion.GetCurrentVersion(timeout);
					break;
				}
			}
			else{
				string taskid = taskQueue.Dequeue();
				TASK_ID task = (TASK_ID)System.Enum.Parse(typeof(TASK_ID),taskid);
				switch(task){
				case TASK_ID.CREATE_USER:
					mUserInfo.RaiseEventRequest(request);
					break;
				case TASK_ID.GET_ADS_CONFIG:
					mAdServer.RaiseEventRequest(request);
					break;
				case TASK_ID.UPDATE_HIGH_SCORE:
					mCurrentHighScore.RaiseEventRequest(request);
					break;
				case TASK_ID.UPDATE_USER_TRACKING:
					mCurrentHighScore.RaiseEventRequest(request);
					break;
				case TASK_ID.GET_TOP_HIGHSCORE:
					mTopHighScore.RaiseEventRequest(request);
					break;
				case TASK_ID.GET_CURRENT_VERSION:
					mCurrentVersion.RaiseEventRequest(request);
					break;
				}
					Debug.Log("Refresh Token: " + request.error);
			}
		}
		catch(System.Exception ex){
			Debug.Log(ex.Message);
		}
	}
	/// <summary>
	/// Creates the queue on first use, so request methods also work if called before Start.
	/// </summary>
	private void InitTaskQueue(){
		if(taskQueue == null){
			taskQueue = new System.Collections.Generic.Queue<string>();
		}
	}
}
