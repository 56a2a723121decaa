/*
 * Runs one round of the game as a scene-wide singleton. CreateNewGame lays out a random row of
 * bottles, spawns the first throwing object and sets the timer, shields, bombs and bonus mode from
 * flags the previous EndGame left in APIConsts. Update turns each touch or mouse drag into a
 * throw, and LateUpdate spawns the next object. Bottle hits arrive through GotHit, and streak
 * changes arrive through ContinueHit and MissHit. The timeUP coroutine waits for the clock or a
 * bomb, then calls EndGame and shows the level-clear or game-over menu.
 */
using UnityEngine;
using System.Collections;

public class Main : MonoBehaviour {
	
	private static Main _instance = null;
	public static Main Instance {
		get {
			return _instance;
		}
	}
	
	// Use this for initialization
	void Awake() {
		// A second instance destroys its own object, so Instance keeps pointing at the first one.
		if (_instance != null && _instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			_instance = this;
		}	
	}
	/// <summary>
	/// Resets the run values in APIConsts and the streak and pause values stored in PlayerPrefs.
	/// </summary>
	public void ClearData()
	{
		APIConsts.Score = 0;
		APIConsts.TimeLimit = 60;
		APIConsts.isShield = APIConsts.FALSE;
		APIConsts.isBomb = APIConsts.FALSE;
		APIConsts.isBonus = APIConsts.FALSE;
		PlayerPrefs.SetInt("IncrementScore",0);
		PlayerPrefs.SetFloat("pausetime",0);
	}

	/// <summary>
	/// These set the levels from which shields and bombs are flagged and the spacing of bonus
	/// rounds. EndGame compares them with the level just played.
	/// </summary>
	public int shieldLevel = 2;
	public int bombLevel = 4;
	public int bonusLevelInterval = 4;


	/// <summary>
	/// The target for level L is targetInit + (L-1)*(targetInit + (L-1)*incFactor). Level 1 needs
	/// 50, level 2 needs 50 + 1*(50+20) = 120, and level 3 needs 50 + 2*(50+40) = 230.
	/// </summary>
	private int targetInit = 50;
	private int incFactor = 20;

	void Start () {
		LoadSprite();
	
	}
	
	void LoadSprite()
	{
		// GotHit picks the complete texture, broken texture and break material with the same
		// pattern index, so the three folders must line up index for index.
		Bottels = Resources.LoadAll<Texture2D>("Textures/CompleteImages");
		BrokenBottels = Resources.LoadAll<Texture2D>("Textures/BrokenImages");
		BrokenBottelsAnimation = Resources.LoadAll<Material>("Materials/BrakeMaterial");
	}

	public Texture2D[] Bottels;
	public Texture2D[] BrokenBottels;

	public Material[] BrokenBottelsAnimation;
	public GameObject BrokeAnimation;
	
	public GameObject Player;
	private int [] BootlePattern;
	/// <summary>
	/// Holds one flag per bottle slot. GotHit sets it, and it is cleared whenever the slot gets a
	/// fresh bottle.
	/// </summary>
	public bool [] BootleHits;
	public int maxBottle;
	private GameObject[] BottlePlane;
	public GameObject BottlePlane1;
	public GameObject BottlePlane2;
	public GameObject BottlePlane3;
	public GameObject BottlePlane4;
	public GameObject BottlePlane5;
	public GameObject BottlePlane6;
	

	
	public Transform SpwanPoint;
	public bool ForceAdded=false;
	/// <summary>
	/// Counts bottles broken since the last refill. Reaching maxBottle triggers AllNewBottle, and
	/// reaching 5 removes an active shield.
	/// </summary>
	private int HitCount=0;
	private Vector3 touchStart;
	private Vector3 touchEnd;
	/// <summary>
	/// Set when a press lands on a throwing object. DoInput throws only while it is set and then
	/// clears it.
	/// </summary>
	private bool touched = false;
	private RaycastHit hit;
	private GameObject CurrentPlayer;
	
	public int IncrementScore=1;
	
	public GameObject shield;
	public GameObject stars;

	private float shieldInterval; 
	private float lastShieldTime;
	
	private float BombInterval;
	private float lastBombTime;
	public GameObject bombObj;
	
	public int level;
	public int timelimit;
	public float endTime;
	public bool gameStart = false;
	private int timeLeft;
	private float fScore;
	private int iScore;
	public bool ispause = false;
	public float pauseTime;
	public float timer;
	/// <summary>
	/// Once true, releases no longer throw, shields and bombs stop spawning and the timeUP loop
	/// exits. BombHit sets it to end the round early.
	/// </summary>
	private bool istimeup;
	private bool isShield;
	private bool isBomb;
	private bool isBonus;
	public Transform timeupPos;
	public GameObject TimeupObj;
	public AudioClip timeAudio;
	public AudioClip starSound;
	/// <summary>
	/// Marks a round ended by a bomb. It suppresses the time-up effect and forces a game over even
	/// when the target was reached.
	/// </summary>
	private  bool isbombHit;
		
	/// <summary>
	/// A score at or above the target, or any round on a level that is a multiple of 4, becomes the base
	/// score for the next round and may raise the high score. The method then flags shields, bombs
	/// or a bonus round for the next CreateNewGame.
	/// </summary>
	public void EndGame()
	{
		int tScore = APIConsts.Score;
		int level = APIConsts.gameLevel;
		
		
		if (tScore >= APIConsts.target || level % 4 == 0) // Next level update
		{
			APIConsts.levelEndScore = APIConsts.Score;
			if (tScore > APIConsts.highScore) {
				APIConsts.highScore = tScore;
				GameHelper.Instance.userManager.UpdateHighScoreInServer ();
			}
		}

		if (level >= shieldLevel) {
			APIConsts.isShield = APIConsts.TRUE;
		}
		if (level >= bombLevel) {
			APIConsts.isBomb = APIConsts.TRUE;
		}

		// With the default interval of 4, finishing a round on level 4 or 8 flags the following
		// round as a bonus round.
		if (level % bonusLevelInterval == 0) {
			APIConsts.isBonus = APIConsts.TRUE;
		}

		// CreateNewGame counts dailyPlay up, so a full-screen ad shows after every
		// GAME_ADS_TIME-th round.
		if (APIConsts.dailyPlay % GameConst.GAME_ADS_TIME == 0) {
			GameHelper.Instance.AdManager.ShowFullScreen ();
		}
	}
	/// <summary>
	/// Each flag read here is reset to 0 once used, so it applies to one round only.
	/// </summary>
	public void CreateNewGame()
	{
		APIConsts.target = targetInit + (APIConsts.gameLevel -1)* (targetInit + (APIConsts.gameLevel -1)* incFactor);
		// Exactly six planes are assigned, so the loops over maxBottle expect maxBottle to be six.
		BottlePlane = new GameObject[maxBottle];
		BottlePlane[0] = BottlePlane1;
		BottlePlane[1] = BottlePlane2;
		BottlePlane[2] = BottlePlane3;
		BottlePlane[3] = BottlePlane4;
		BottlePlane[4] = BottlePlane5;
		BottlePlane[5] = BottlePlane6;

		IncrementScore = 1;
		fScore = APIConsts.Score;
		iScore = Mathf.FloorToInt(fScore);
		BootlePattern = new int[maxBottle];
		BootleHits = new bool[maxBottle];
		for(int i=0;i<maxBottle;i++)
		{
			// Random.Range with ints excludes its upper bound, so every index is valid for
			// Bottels.
			BootlePattern[i] = Random.Range(0,Bottels.Length);
			BootleHits[i] = false;
			 
			BottlePlane[i].renderer.material.mainTexture = Bottels[BootlePattern[i]];
			BottlePlane[i].GetComponent<BottleColider>().isBroken = false;
		}
		
		// This is the first throwing object of the round; LateUpdate spawns each later one after a
		// throw.
		GameObject obj = (GameObject) Instantiate(this.Player, SpwanPoint.position, Quaternion.identity);
		obj.transform.localRotation = Quaternion.Euler(new Vector3(310f, 223f, 0f));
		// The streak restarts, so the first hit of a round scores 1.
		PlayerPrefs.SetInt("IncrementScore",1);
		
		if(APIConsts.isShield==APIConsts.FALSE)
		{
			isShield = false;
		}else
		{
			isShield = true;
			// Uses integer arithmetic with 5 to 9 drawn. At level 2 with 7 drawn, the first shield
			// comes after (60 - 9) / 2 = 25 seconds; Update then spaces later shields 15 to 29
			// seconds apart.
			shieldInterval = (60- (APIConsts.gameLevel + Random.Range(5,10)))/2;
			lastShieldTime = Time.time;
			APIConsts.isShield = APIConsts.FALSE;
		}
		
		if(APIConsts.isBomb==APIConsts.FALSE)
		{
			isBomb = false;
		}else
		{
			isBomb = true;
			// The first bomb comes after 60 minus the level minus 3 to 7 seconds, for example 51
			// seconds at level 4 with 5 drawn.
			BombInterval = 60- (APIConsts.gameLevel + Random.Range(3,8));
			lastBombTime = Time.time;
			APIConsts.isBomb=APIConsts.FALSE;
		}
		if (APIConsts.isBonus == APIConsts.FALSE) {
			isBonus = false;
			
			timelimit = 60;
			timeLeft = timelimit;
			timer = timelimit;
			
		} else {
			timelimit = 30;
			timeLeft = timelimit;
			timer = timelimit;
			 
			isBonus = true;
			isBomb = false;
			isShield = false;
			APIConsts.isBonus = APIConsts.FALSE;
		}
		// The round starts from the score saved by the last EndGame that qualified, so a round's
		// points carry over only when EndGame stored them.
		APIConsts.Score = APIConsts.levelEndScore;
		isbombHit = false;
		StartCoroutine(timeUP());
		
		IngameMenuManager.Instance.hudMenu.UpdateLevel();
		IngameMenuManager.Instance.hudMenu.UpdateTarget ();
		IngameMenuManager.Instance.hudMenu.UpdateScore();
		IngameMenuManager.Instance.hudMenu.UpdateTime (timelimit.ToString ());

		// This counts rounds for the ad interval in EndGame and preloads the full-screen ad so it
		// is ready when shown.
		APIConsts.dailyPlay++;
		GameHelper.Instance.AdManager.CacheFullScreen ();
	}
	
	void saveGameState()
	{
		PlayerPrefs.SetInt( "Score",PlayerPrefs.GetInt( "Score", 0) );
	}

	
	/// <summary>
	/// Ends the round: the timeUP loop sees istimeup at its next check and exits, and isbombHit
	/// makes the result a game over.
	/// </summary>
	public IEnumerator BombHit()
	{
		isbombHit = true;
		istimeup = true;
		yield return null;
	}
	
	/// <summary>
	/// Polls once a second, refreshing the HUD clock, until Update's countdown reaches zero or
	/// istimeup is set. WaitForSeconds uses scaled time, so polling also stalls while paused.
	/// </summary>
	public IEnumerator timeUP()
	{
		
		while(timeLeft > 0 && istimeup == false)
		{
			
			yield return new WaitForSeconds(1);
			IngameMenuManager.Instance.hudMenu.UpdateTime(timeLeft.ToString());
		}
		istimeup = true;
		saveGameState();
		if(isbombHit == false)
		{
			Utils.PlaySound(GameConst.GameSound.timeup);
			Instantiate(TimeupObj,timeupPos.position,Quaternion.identity);
		}
		
		// The 1.5 second wait lets the time-up effect play before the result menu appears.
		yield return new WaitForSeconds(1.5f);
		EndGame();
		
		// Clearing needs a score at or above the target and no bomb. The level and target then
		// advance, for example from level 2 at 120 to level 3 at 230.
		if(APIConsts.Score >= APIConsts.target && isbombHit== false)
		{
			APIConsts.gameLevel++;
			APIConsts.target = targetInit + (APIConsts.gameLevel -1)* (targetInit + (APIConsts.gameLevel -1)* incFactor);
			IngameMenuManager.Instance.gameClearMenu.UpdateText();
			GameHelper.Instance.menuManager.ShowMenu (GameConst.GameMenu.IngameGameClearController, false);

		}else // Game over
		{
			IngameMenuManager.Instance.gameOverMenu.UpdateTitleText(isbombHit);
			IngameMenuManager.Instance.gameOverMenu.UpdateText();
			GameHelper.Instance.menuManager.ShowMenu (GameConst.GameMenu.IngameGameOverController, false);
		}
		isbombHit = false;
	}
	
	/// <summary>
	/// A time scale of 0 freezes Time.deltaTime, and with it the countdown, and halts scaled waits.
	/// The real-time stamp goes to both the field and PlayerPrefs.
	/// </summary>
	public void pauseGame()
	{
		PlayerPrefs.SetFloat("pausetime", Time.realtimeSinceStartup);
		pauseTime = Time.realtimeSinceStartup;
		Time.timeScale = 0;
		ispause = true;
	}
	private void CreateShield()
	{
		Debug.Log("CreateShield");
		int i = Random.Range(0,maxBottle);
		Vector3 pos = BottlePlane[i].transform.position;
		Instantiate(shield, pos,Quaternion.Euler(0, 180, 180));
	}
	/// <summary>
	/// Places the bomb at a random slot, one unit lower on y and half a unit back on z.
	/// </summary>
	private void CreateBomb()
	{
		Debug.Log("CreateBomb");
		int i = Random.Range(0,maxBottle);
		Vector3 pos = BottlePlane[i].transform.position;
		pos.y --;
		pos.z -= 0.5f;
		Instantiate(bombObj, pos,Quaternion.Euler(90, 180, 0));
	}
	/// <summary>
	/// BottleColider calls this with the slot index. It swaps in the broken texture, spawns the
	/// matching break animation and counts the hit. In bonus rounds the slot gets a fresh bottle
	/// after half a second, and Update skips the refill check.
	/// </summary>
	public IEnumerator GotHit(int pos)
	{
		BootleHits[pos]=true;
		BottlePlane[pos].renderer.material.mainTexture = BrokenBottels[BootlePattern[pos]];
		// The material is set on the prefab before Instantiate, so the clone carries this bottle's
		// break material.
		BrokeAnimation.renderer.material = BrokenBottelsAnimation[BootlePattern[pos]];
		HitCount ++;
		Instantiate(BrokeAnimation,BottlePlane[pos].transform.position,Quaternion.identity);
		if(isBonus == true)
		{

			yield return new WaitForSeconds(.5f);
			BootlePattern[pos] = Random.Range(0,Bottels.Length);
			BootleHits[pos] = false;
			 
			BottlePlane[pos].renderer.material.mainTexture = Bottels[BootlePattern[pos]];
			BottlePlane[pos].GetComponent<BottleColider>().isBroken = false;
		}
	}


	/// <summary>
	/// PlayerDestroy calls this when an object that broke a bottle leaves the field. It raises by
	/// one the per-bottle value that BottleColider reads.
	/// </summary>
	public void ContinueHit()
	{
			PlayerPrefs.SetInt("IncrementScore",IncrementScore+=1);
	}
	
	public  void MissHit()
	{
		IncrementScore = 1;
		PlayerPrefs.SetInt("IncrementScore",IncrementScore);
	}
	// Update is called once per frame
	void Update () {
		



		// Any frame whose touch ray hits a throwing object arms it. A release while time remains
		// calls DoInput.
		if(Input.touchCount>0)
		{
			Touch touch = Input.touches[0];
			Ray ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
			if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
				if(hit.collider.gameObject.name=="Player(Clone)")
				{
					CurrentPlayer=hit.collider.gameObject;
					touched = true;
				}
			}
			if(touch.phase==TouchPhase.Began){
				touchStart = touch.position;
				
			}
			if(touch.phase==TouchPhase.Ended ||touch.phase == TouchPhase.Canceled)
			{
				if(istimeup==false)
				{
					touchEnd = touch.position;
					DoInput();
				}
			 
				
			}
		}
		
		// The countdown runs only after the first input and stops while paused. timeLeft is
		// floored, so 59.4 shows as 59.
		if(gameStart == true && ispause == false)
		{
			timer -= Time.deltaTime;
			timeLeft = Mathf.FloorToInt(timer);
		}
		
		
		
		// The mouse path mirrors the touch path, with press and release as the start and end of
		// the drag.
		if(Input.GetButtonDown("Fire1")) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
				if(hit.collider.gameObject.name=="Player(Clone)")
				{
					 
					CurrentPlayer=hit.collider.gameObject;
					touched = true;
				}
			}
			touchStart = Input.mousePosition;
		}
		if(Input.GetButtonUp("Fire1") &&istimeup == false) {
			touchEnd = Input.mousePosition;
			DoInput();
		}
		// When every bottle is broken outside a bonus round, the counter resets and the row is
		// refilled after the star effect.
		if(HitCount==maxBottle && !isBonus)
		{
			HitCount = 0;
			StartCoroutine(AllNewBottle());
		}
		

		// While HitCount stays at 5, any shield on screen is removed every frame.
		if(HitCount == 5 && !isBonus)
		{
			GameObject tmp = GameObject.Find("Shield(Clone)");
			if(tmp!=null)
			{
				Destroy(tmp);
			}

		}
		// After the first spawn, each new interval is an int from 15 to 29 seconds, measured in
		// scaled time.
		if(isShield && Time.time - lastShieldTime > shieldInterval && istimeup == false)
		{
			shieldInterval = Random.Range(15,30);
			CreateShield();
			lastShieldTime = Time.time;
		}
		if(isBomb && Time.time - lastBombTime > BombInterval && istimeup == false)
		{
			BombInterval = Random.Range(15,30);
			CreateBomb();
			lastBombTime = Time.time;
		}
	}
	/// <summary>
	/// Plays the star effect over the third slot and waits a second. Then every slot gets a new
	/// random bottle and its broken flags are cleared.
	/// </summary>
	public IEnumerator AllNewBottle()
	{

		Instantiate(stars,BottlePlane[2].transform.position,Quaternion.identity);
		Utils.PlaySound(GameConst.GameSound.star);
		yield return new WaitForSeconds(1);
		for(int i=0;i<maxBottle;i++)
		{
			BootlePattern[i] = Random.Range(0,Bottels.Length);
			BootleHits[i] = false;
			BottlePlane[i].renderer.material.mainTexture = Bottels[BootlePattern[i]];
			BottlePlane[i].GetComponent<BottleColider>().isBroken = false;
		}
	}
	
	/// <summary>
	/// Both screen points are projected to a depth just under the near clip distance. Only the
	/// horizontal difference is kept, and forward is fixed at 0.2, all scaled by 50 into an impulse
	/// with spin. A drag 0.1 world units to the right gives a force of (5, 0, 10).
	/// </summary>
	private void DoInput()
	{
		if(touched)
		{
			touched=false;
			 
			touchStart.z = Camera.main.nearClipPlane - .1f;
			touchEnd.z = Camera.main.nearClipPlane - .08f;
			Vector3 target = Camera.main.ScreenToWorldPoint(touchStart);
			Vector3 targetTo = Camera.main.ScreenToWorldPoint(touchEnd);
			Vector3 final = targetTo - target;
			final.y = 0;
			final.z = .2f;
			CurrentPlayer.rigidbody.AddForce(final*50,ForceMode.Impulse );
			CurrentPlayer.rigidbody.AddTorque(10000,0,0);
			
			CreatePlayer();
			
		}
		// The first release of the round starts the countdown, whether or not it threw anything.
		if(!gameStart)
			{
				gameStart = true;
				endTime = Time.realtimeSinceStartup + timelimit;
			}
		
		
	}
	void CreatePlayer()
	{
		ForceAdded = true;
	}
	/// <summary>
	/// The throw only raises ForceAdded, and this spawns the replacement object after the frame's
	/// Update.
	/// </summary>
	void LateUpdate()
	{
		if(ForceAdded)
		{
			ForceAdded=false;
			GameObject obj = (GameObject) Instantiate(this.Player, SpwanPoint.position, Quaternion.identity);
			obj.transform.localRotation = Quaternion.Euler(new Vector3(310, 223, 0));			
		}
	}

	/// <summary>
	/// Quitting resets score, flags and the stored streak.
	/// </summary>
	void OnApplicationQuit() {
		ClearData();
	}
}
