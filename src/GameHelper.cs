/*
 * Keeps one GameHelper across scenes, giving access to the game's managers through Instance. Awake
 * keeps the first instance, destroys the objects of later copies and fills in the device id when
 * it is empty. Update loads the main menu once, after Start has run and AdManager reports
 * initialization.
 */
using UnityEngine;

public class GameHelper : MonoBehaviour {
	public InternetChecker internetChecker;
	public D7DAPIController userManager;
	public SoundManager soundManager;
	public AdsManager AdManager;
	public TrashMan RecycleBin;
	public SocialProfileManager SocialProfileManager;
	public ParticleManager ParticleManager;
	public MenuManager menuManager;

	static GameHelper _instance = null;
	
	bool mIsInitialized;
	bool canStart;
	
	public static GameHelper Instance
	{
		get
		{
			return _instance;
		}	
		
	}
	
	public bool IsInitialized{
		
		get{
			return mIsInitialized;
		}
	}
	
	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 3000;
		Initialize();
		canStart = true;
	}
	
	void Initialize () {
		Debug.Log("Start Game Helper Initialize");
		mIsInitialized = true;
	}
	
	void Awake() { 
		Debug.Log("Start Game Helper Awake");
		mIsInitialized = false;
		if (_instance != null && _instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		
		
		_instance = this;
		DontDestroyOnLoad(this.gameObject);
		
		if(APIConsts.deviceid == string.Empty){
			APIConsts.deviceid = SystemInfo.deviceUniqueIdentifier;
		}
	}
	
	void Update(){
		if(mIsInitialized){
			if(AdManager.IsInitialized && canStart){
				Utils.LoadLevel(GameConst.SCENE.MainMenu);
				// Cleared so the menu loads only once.
				canStart = false;
			}
		}
	}
}
