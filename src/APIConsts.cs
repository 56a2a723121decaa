using System;
using UnityEngine;

public class APIConsts : MonoBehaviour {
	public enum PLATFORM
	{
		EDITOR = 0,
		ANROID = 1,
		IOS,
		WINDOW_PHONE
	}
	
	public static bool ISAMAZONBUILD= false;
	
	public enum GameStatus{
		IDLE = 0,
		RUNNING,
		ALERTING,
		PAUSED,
		ABORTED,
		STOPPED
	}

	public enum GameLevel{
		EASY = 10,
		NORMAL = 20,
		HARD = 50
	}
	
	public enum GameMode:int {
		NONE = 0
	}
	

	public static string APIKEY = "YOUR_API_KEY";
    	public static string SECRET_KEY = "YOUR_SECRET_KEY";
	public static string KEY = "YOUR_ENCRYPTION_KEY";
    	public static string IV = "YOUR_ENCRYPTION_IV";
	public static string ENCRYPT_VALUE_ZERO = "ew+KVEUlEWsh+dor+Ln2oA==";
    	public static string ENCRYPT_VALUE_ONE = "UAiOnQOxnToamuQAJcNvow==";
	public static string STRING_EMPTY = string.Empty;
	public static string DEVICEID = "deviceid";
	public static string USERNAME = "username";
	public static string USERID = "userid";
	public static string HIGH_SCORE = "highscore";
	public static string HIGH_TIME = "hightime";
	public static string GAME_MODE = "GameMode";
	
	public static string GAME_LEVEL = "gamelevel";
	public static string GAME_LEVEL_END_SCORE = "LevelEndScore";
	public static string GAME_LEVEL_TARGET = "Target";
	
	public static string IS_SHIELD = "isShield";
	public static string IS_BOMB = "isBomb";
	public static string IS_BONUS = "isBonus";
	
	public static string TOTAL_PLAY = "totalplay";
	public static string DAILY_PLAY = "dailyplay";
	public static string LAST_DATE_PLAY = "lastdateplay";
	
	//Game settings
	public static string GAME_SOUND = "Sound";
	public static string GAME_MUSIC = "Music";
	public static string GAME_VERSION = "GameVersion";
	public static string GAME_DETAIL = "GameDetail";
	public static string CONTROL_OPTION = "ControlOption";
	
	public static string REMOVED_ADS = "RemovedAds";
	
	public static string GOLD_TOTAL = "GoldTotal";
	
	// Default values
	public static string GAME_VERSION_DEFAULT_IOS = "100";
	public static string GAME_VERSION_DEFAULT_ANDROID = "100";
	public static string GAME_VERSION_DEFAULT_WINDOW = "100";
	
	//Server url configure
	public static string SERVER_URL = "http://studio.example/api/bottleshoot_wp8/";

	public static string DEFAULT_EMAIL = "default@mail.example";
	public static string DEFAULT_PASSWORD = "123456";
	public static string GAME_DEFAULT_NAME = "Your Name";
	public static string HOME_URL = "http://www.publisher.example";	
	// Share link
	public static string SHARE_PICTURE_URL = "http://publisher.example/publicimage/dynomite.jpg";
	public static string RALLARIA_ANDROID_URL = "http://www.publisher.example/site/index.php/android/dynomite";
	public static string RALLARIA_IOS_URL = "http://www.publisher.example/site/index.php/android/dynomite";
	
	// Rate game link
	public static string ANDROID_RATE_LINK = "https://play.google.com/store/apps/details?id=com.example.bottleshoot";
	public static string APPSTORE_RATE_LINK = "itms-apps://itunes.apple.com/app/idYOUR_APP_ID";
	public static string AMAZONSTORE_RATE_LINK = "amzn://apps/android?p=com.example.dynomitefree";
	
	// api link
	public static string GET_TOP_HIGHTSCORE = "getTopHighScoreWithModeID/";
	public static string TOP_HIGHTSCORE = "tophighscore";
	public static string USER_BY_ID = "userbyid/";
	public static string USER_BY_DEVICEID = "userbydeviceid/";
	public static string UPDATE_USER_TRACKING = "updateusertracking";
	public static string UPDATE_HIGH_SCORE = "updateHighScore";
	public static string CREATE_HIGH_SCORE = "createHighScore";
	public static string CREATE_USER = "createuser";
	public static string UPDATE_CURRENT_VERSION = "updateversioninfo";
	public static string GET_CURRENT_VERSION = "getcurrentversion";
	public static string GET_PLATFROM_VERSION = "getplatformversion";
	public static string GET_REFRESH_TOKEN = "getRefreshToken";
	public static string GET_ADS_CONFIG = "getadsconfig";
	public static int TRUE =1;
	public static int FALSE =0;

	public static string MUSIC_DIR = "Musics/";
	public static string SOUND_DIR = "Sounds/";

	// Check if is first run the game 
	public static bool isFirstLaunch = true;

	public static void SaveGame() {
		PlayerPrefs.Save();
	}
	
	public static int gameMode{
		get{return PlayerPrefs.GetInt(GAME_MODE, (int)GameMode.NONE);}
		set{PlayerPrefs.SetInt(GAME_MODE,value);}
	}

	public static string userName{
		get{return PlayerPrefs.GetString(USERNAME, STRING_EMPTY);}
		set{PlayerPrefs.SetString(USERNAME ,value);}
	}

	public static string deviceid{
		get{return PlayerPrefs.GetString(DEVICEID, STRING_EMPTY);}
		set{PlayerPrefs.SetString(DEVICEID ,value);}
	}

	public static int userid{
		get{return PlayerPrefs.GetInt(USERID, -1);}
		set{PlayerPrefs.SetInt(USERID ,value);}
	}

	public static int Score {
		get{return PlayerPrefs.GetInt("Score", 0);}
		set{PlayerPrefs.SetInt("Score", value);}
	}

	public static int TimeLimit{
		get{return PlayerPrefs.GetInt("TimeLimit", 0);}
		set{PlayerPrefs.SetInt("TimeLimit", value);}
	}

	public static int highScore {
		get{return PlayerPrefs.GetInt(HIGH_SCORE, 0);}
		set{PlayerPrefs.SetInt(HIGH_SCORE, value);}
	}

	public static int gameLevel {
		get{ return PlayerPrefs.GetInt(GAME_LEVEL, 0);}
		set{ PlayerPrefs.SetInt(GAME_LEVEL, value);} 
	}

	public static int levelEndScore {
		get{ return PlayerPrefs.GetInt(GAME_LEVEL_END_SCORE, 0);}
		set{ PlayerPrefs.SetInt(GAME_LEVEL_END_SCORE, value);}
	}
	
	public static int target {
		get{ return PlayerPrefs.GetInt(GAME_LEVEL_TARGET, 0);}
		set{ PlayerPrefs.SetInt(GAME_LEVEL_TARGET, value);}
	}

	public static int isShield {
		get{ return PlayerPrefs.GetInt(IS_SHIELD, FALSE);}
		set{ PlayerPrefs.SetInt(IS_SHIELD, value);}
	}

	public static int isBomb {
		get{ return PlayerPrefs.GetInt(IS_BOMB, FALSE);}
		set{ PlayerPrefs.SetInt(IS_BOMB, value);}
	}

	public static int isBonus {
		get{ return PlayerPrefs.GetInt(IS_BONUS, FALSE);}
		set{ PlayerPrefs.SetInt(IS_BONUS, value);}
	}

	public static int totalPlay {
		get{ return PlayerPrefs.GetInt(TOTAL_PLAY, 0);}
		set{ PlayerPrefs.SetInt(TOTAL_PLAY, value);}
	}

	public static int dailyPlay {
		get{ return PlayerPrefs.GetInt(DAILY_PLAY, 0);}
		set{ PlayerPrefs.SetInt(DAILY_PLAY, value);}
	}

	public static string lastDatePlay {
		get{ return PlayerPrefs.GetString(LAST_DATE_PLAY, STRING_EMPTY);}
		set{ PlayerPrefs.SetString(LAST_DATE_PLAY, value);}
	}

	public static int soundEnabled {
		get{ return PlayerPrefs.GetInt(GAME_SOUND, TRUE);}
		set{ PlayerPrefs.SetInt(GAME_SOUND, value);}
	}

	public static int musicEnabled {
		get{ return PlayerPrefs.GetInt(GAME_MUSIC, TRUE);}
		set{ PlayerPrefs.SetInt(GAME_MUSIC, value);}
	}
	
	public static int gameDetail {
		get{ return PlayerPrefs.GetInt(GAME_DETAIL, TRUE);}
		set{ PlayerPrefs.SetInt(GAME_DETAIL, value);}
	}

	public static int ControlOption {
		get{ return PlayerPrefs.GetInt(CONTROL_OPTION, TRUE);}
		set{ PlayerPrefs.SetInt(CONTROL_OPTION, value);}
	}

	public static string gameVersion  {
		get { 
			string returnValue = GAME_VERSION_DEFAULT_WINDOW;
			#if UNITY_ANDROID || UNITY_IPHONE
			returnValue = GAME_VERSION_DEFAULT_ANDROID;
			#endif
			return PlayerPrefs.GetString(GAME_VERSION, returnValue); 
		}
	}

	public static int IsRemovedAds{
		get{ 
            string encryptVal = PlayerPrefs.GetString(REMOVED_ADS, ENCRYPT_VALUE_ZERO);
            string retVal = Utils.Decrypt(encryptVal, KEY, IV);
            int returnValue = 0;
            try
            {
                returnValue = System.Convert.ToInt16(retVal);
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
  
            return returnValue;
		}
		set{ 
			try
            {
				string encryptVal = value.ToString();
				
                string strVal = Utils.Encrypt(encryptVal, KEY, IV);
                PlayerPrefs.SetString(REMOVED_ADS, strVal);
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
		}
	}

	public static int GoldTotal {
		get { 
            string encryptVal = PlayerPrefs.GetString(GOLD_TOTAL, ENCRYPT_VALUE_ZERO);
            string retVal = Utils.Decrypt(encryptVal, KEY, IV);
            int returnValue = 0;
            try
            {
                returnValue = System.Convert.ToInt32(retVal);
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
			return returnValue;
        }
		set{ 
            try
            {
				string encryptVal = value.ToString();
				
                string strVal = Utils.Encrypt(encryptVal, KEY, IV);
                PlayerPrefs.SetString(GOLD_TOTAL, strVal);
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
        }
	}
}
