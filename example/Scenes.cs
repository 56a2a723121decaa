/*
 * The three scenes the engine would load, built in code from the game's scripts: every field the
 * scripts read is set here, before their Awake, and the templates are marked as prefabs.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using DataManager;

public static class Scenes
{
	public static void Register()
	{
		// These names are the strings scenes are loaded by. Host loads "Loading" and compares the
		// current scene with GameConst.SCENE.ActionPhase.ToString().
		EngineHost.RegisterScene("Loading", Loading);
		EngineHost.RegisterScene("MainMenu", MainMenuScene);
		EngineHost.RegisterScene("ActionPhase", ActionPhase);
	}

	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject At(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		// Sets the world position after parenting, so the coordinates are world ones even for a
		// child. YesPos is given (x, 1, 9) directly, not relative to its bottle.
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject Prefab(GameObject go)
	{
		EngineHost.MarkPrefab(go);
		return go;
	}

	static AudioClip Clip(string name)
	{
		return (AudioClip)Resources.Load(APIConsts.SOUND_DIR + name, typeof(AudioClip));
	}

	// A child object for each public Text, Button and InputField field of the component.
	static void Fill(Component c)
	{
		// Only fields declared exactly as Text, Button or InputField are filled. Each gets a new
		// child named after the field. Fields of other types, subclasses included, stay unset.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(Text) || f.FieldType == typeof(Button) || f.FieldType == typeof(InputField))
				f.SetValue(c, Obj(f.Name, c.gameObject).AddComponent(f.FieldType));
	}

	static T Menu<T>(GameObject parent) where T : BaseMenuController, new()
	{
		// Each menu gets its own object named after its type, under the given canvas. The Animator
		// is added before the menu component, on the same object.
		GameObject go = Obj(typeof(T).Name, parent);
		go.AddComponent<Animator>();
		T menu = go.AddComponent<T>();
		Fill(menu);
		// Only the high-score tables get these extra parts. The row template is a root object
		// marked as a prefab, with its own Text fields filled, so rows can be cloned from it.
		if (menu is MenuHighScoreController table)
		{
			table.goInternetWarning = Obj("InternetWarning", go);
			table.goLoadingIcon = Obj("LoadingIcon", go);
			GameObject row = Obj("UserScore");
			Fill(row.AddComponent<HighScoreUserController>());
			table.userScoreTemplate = Prefab(row);
		}
		return menu;
	}

	/// <summary>D7DAPIController with its six data controllers, on the object given.</summary>
	public static D7DAPIController ServerCalls(GameObject go)
	{
		D7DAPIController api = go.AddComponent<D7DAPIController>();
		api.mUserInfo = go.AddComponent<UserInfoController>();
		api.mCurrentHighScore = go.AddComponent<HighScoreController>();
		api.mCurrentVersion = go.AddComponent<AppConfigController>();
		api.mTopHighScore = go.AddComponent<TopHighScoreController>();
		api.mRefreshToken = go.AddComponent<RefreshTokenController>();
		api.mAdServer = go.AddComponent<AdsController>();
		return api;
	}

	static void Loading()
	{
		// MenuManager sits on the GameHelper object itself. The other managers are on children of
		// it, so all of them are under one root.
		GameObject root = Obj("GameHelper");
		GameHelper helper = root.AddComponent<GameHelper>();
		helper.menuManager = root.AddComponent<MenuManager>();
		helper.soundManager = Obj("SoundManager", root).AddComponent<SoundManager>();
		GameObject sound = Obj("Sound");
		sound.AddComponent<AudioSource>();
		// The sound template is a root object with an AudioSource, marked as a prefab.
		helper.soundManager.soundTemplate = Prefab(sound);
		helper.internetChecker = Obj("InternetChecker", root).AddComponent<InternetChecker>();
		// The internet check pings the loopback address.
		helper.internetChecker.pingAddress = "127.0.0.1";

		helper.userManager = ServerCalls(Obj("D7DAPIController", root));

		GameObject ads = Obj("AdsManager", root);
		helper.AdManager = ads.AddComponent<AdsManager>();
		helper.AdManager.mAdmobController = ads.AddComponent<AdMobController>();
		helper.AdManager.mRevmobController = ads.AddComponent<RevmobController>();
		helper.AdManager.mStartAppController = ads.AddComponent<StartAppController>();

		// SoomlaManager is created under the root but not assigned to any GameHelper field.
		Obj("SoomlaManager", root).AddComponent<SoomlaManager>();
		helper.SocialProfileManager = Obj("SocialProfileManager", root).AddComponent<SocialProfileManager>();
		helper.ParticleManager = Obj("ParticleManager", root).AddComponent<ParticleManager>();
		helper.RecycleBin = Obj("TrashMan", root).AddComponent<TrashMan>();
	}

	static void MainMenuScene()
	{
		// Twelve menus share one canvas, and each is assigned to its MainMenuManager field.
		// HighScore is a separate root object.
		MainMenuManager manager = Obj("MainMenuManager").AddComponent<MainMenuManager>();
		GameObject canvas = Obj("Canvas");
		manager.mainMenu = Menu<MainMenu>(canvas);
		manager.registerMenu = Menu<MainMenuRegister>(canvas);
		manager.updateMenu = Menu<MainMenuUpdateVersion>(canvas);
		manager.commingsoonMenu = Menu<MenuCommingSoon>(canvas);
		manager.exitPopupMenu = Menu<MenuExitPopup>(canvas);
		manager.optionMenu = Menu<MenuOption>(canvas);
		manager.selectGameModeMenu = Menu<MenuSelectGameMode>(canvas);
		manager.selectLevelMenu = Menu<MenuSelectLevel>(canvas);
		manager.shopMenu = Menu<MenuShop>(canvas);
		manager.mapMenu = Menu<MenuMap>(canvas);
		manager.mapInfoMenu = Menu<MenuMapInfo>(canvas);
		manager.highScoreMenu = Menu<MenuHighScoreController>(canvas);
		manager.LoadingAnim = Obj("LoadingAnim", canvas);
		Obj("HighScore").AddComponent<HighScore>();
	}

	/// <summary>
	/// Popup templates carry a TextMesh, a Renderer and the Popup script, and are marked as
	/// prefabs. Callers take the TextMesh from the returned object.
	/// </summary>
	static GameObject Popup(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<TextMesh>();
		go.AddComponent<Renderer>();
		go.AddComponent<Popup>();
		return Prefab(go);
	}

	static GameObject Effect(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<Renderer>();
		go.AddComponent<ParticleEmitter>();
		go.AddComponent<DestroyRubble>();
		return Prefab(go);
	}

	/// <summary>
	/// Center and size are in the object's local space, and the box is a trigger.
	/// </summary>
	static GameObject Trigger(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.center = center;
		box.size = size;
		return go;
	}

	static void ActionPhase()
	{
		// The camera sits at z -2, in front of the bottles at z 10.
		At("Main Camera", 0, 0, -2).AddComponent<Camera>();
		Main main = Obj("Main").AddComponent<Main>();
		// maxBottle matches the six x positions below and the fields BottlePlane1 to BottlePlane6.
		main.maxBottle = 6;
		main.SpwanPoint = At("SpawnPoint", 0, 0, 0).transform;
		main.timeupPos = At("TimeupPos", 0, 1, 8).transform;
		main.timeAudio = Clip(GameConst.GameSound.timeup.ToString());
		main.starSound = Clip(GameConst.GameSound.star.ToString());

		// The player template is a sphere of radius 0.25 with gravity off.
		GameObject player = Obj("Player");
		player.AddComponent<SphereCollider>().radius = 0.25f;
		player.AddComponent<Rigidbody>().useGravity = false;
		player.AddComponent<Player>();
		main.Player = Prefab(player);

		GameObject shield = Trigger(Obj("Shield"), new Vector3(0, 0, -1), new Vector3(1.2f, 1.2f, 0.5f));
		shield.AddComponent<Shield>();
		main.shield = Prefab(shield);

		GameObject bomb = Trigger(Obj("Bomb"), new Vector3(0, 1, -1), new Vector3(1.2f, 1.2f, 0.5f));
		Bomb bombScript = bomb.AddComponent<Bomb>();
		bombScript.bombAnimation = Effect("Explosion");
		bombScript.exploisionSound = Clip(GameConst.GameSound.exploision.ToString());
		main.bombObj = Prefab(bomb);

		GameObject stars = Obj("Stars");
		stars.AddComponent<Renderer>();
		stars.AddComponent<ParticleSystem>();
		main.stars = Prefab(stars);
		main.BrokeAnimation = Effect("BrokeAnimation");
		GameObject timeUp = Obj("TimeUP");
		timeUp.AddComponent<Renderer>();
		timeUp.AddComponent<TimeUP>();
		main.TimeupObj = Prefab(timeUp);

		TextMesh score = Popup("ScorePopup").GetComponent<TextMesh>();
		TextMesh yes = Popup("YesPopup").GetComponent<TextMesh>();
		TextMesh bravo = Popup("BravoPopup").GetComponent<TextMesh>();
		// The bottles are 1.2 apart and each trigger is 1.2 wide, so neighbouring boxes meet
		// without overlapping. For example, the bottle at -3 spans -3.6 to -2.4, and the one at
		// -1.8 starts at -2.4.
		float[] xs = { -3f, -1.8f, -0.6f, 0.6f, 1.8f, 3f };
		for (int i = 0; i < xs.Length; i++)
		{
			GameObject bottle = Trigger(At("Bottle" + (i + 1), xs[i], 0, 10), Vector3.zero, new Vector3(1.2f, 1.2f, 1));
			bottle.AddComponent<Renderer>();
			bottle.AddComponent<Animation>();
			BottleColider slot = bottle.AddComponent<BottleColider>();
			// myPosition counts from 0 to 5, while object names and Main's field names count from
			// 1 to 6.
			slot.myPosition = i;
			// All six bottles share the same three popup templates and the same two sounds.
			slot.scorePop = score;
			slot.yesPop = yes;
			slot.bravoPop = bravo;
			// The markers are children of their bottle, at world heights 1 and 1.5 and one unit
			// nearer the camera than the bottle.
			slot.yesPos = At("YesPos", xs[i], 1, 9, bottle).transform;
			slot.bravoPos = At("BravoPos", xs[i], 1.5f, 9, bottle).transform;
			slot.BreakSound = Clip(GameConst.GameSound.bottlebreak.ToString());
			slot.HitSound = Clip(GameConst.GameSound.bottlehit.ToString());
			// Sets Main.BottlePlane1 to BottlePlane6 by name. If a field with that name is
			// missing, GetField returns null and the call throws.
			typeof(Main).GetField("BottlePlane" + (i + 1)).SetValue(main, bottle);
		}
		// Two 20 by 20 PlayerDestroy walls: one at z 12, behind the bottles, and one at z -4,
		// behind the camera at -2.
		Trigger(At("BehindBottles", 0, 0, 12), Vector3.zero, new Vector3(20, 20, 1)).AddComponent<PlayerDestroy>();
		Trigger(At("BehindCamera", 0, 0, -4), Vector3.zero, new Vector3(20, 20, 1)).AddComponent<PlayerDestroy>();

		IngameMenuManager menus = Obj("IngameMenuManager").AddComponent<IngameMenuManager>();
		GameObject canvas = Obj("Canvas");
		menus.hudMenu = Menu<IngameHUDMenuController>(canvas);
		menus.ingameMainMenu = Menu<IngameMainMenuController>(canvas);
		menus.optionMenu = Menu<IngameMenuOption>(canvas);
		menus.mapMenu = Menu<IngameMenuMap>(canvas);
		menus.mapInfoMenu = Menu<IngameMenuMapInfo>(canvas);
		menus.gameClearMenu = Menu<IngameGameClearController>(canvas);
		menus.gameOverMenu = Menu<IngameGameOverController>(canvas);
		menus.highscoreMenu = Menu<IngameHighScoreController>(canvas);
		menus.shopMenu = Menu<IngameMenuShopController>(canvas);
		menus.bonusMenu = Menu<IngameBonusController>(canvas);
		menus.newGameMenu = Menu<IngameNewGameMenu>(canvas);
		// The loading controller is made without Menu, so it gets no Animator and none of its
		// fields are filled.
		menus.loading = Obj("Loading", canvas).AddComponent<LoadingController>();
	}
}
