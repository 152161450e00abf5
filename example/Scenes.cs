// The start's scenes, built in code as the editor would have laid them out: 0 the menu, 1 levels 0-9, 2 levels 10-19.
using UnityEngine;

public static class Scenes
{
	public const int EnemyLayer = 8;

	public static void Register()
	{
		EngineHost.AddScene(0, Menu);
		EngineHost.AddScene(1, () => Level(0));
		EngineHost.AddScene(2, () => Level(10));
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static T Make<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component
	{
		return Make(name, parent, tag).AddComponent<T>();
	}

	static EventDelegate On(MonoBehaviour target, string method, params object[] parameters)
	{
		return new EventDelegate(target, method) { parameters = parameters.Length > 0 ? parameters : null };
	}

	static GameObject Button(string name, GameObject parent, params EventDelegate[] onClick)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<UIButton>().onClick.AddRange(onClick);
		return go;
	}

	// A button that shows a window; with no window named, WindowView chooses it.
	static GameObject Switch(GameObject go, Animation windows, string window, bool isDialog = false)
	{
		UIPlayAnimation play = go.AddComponent<UIPlayAnimation>();
		play.target = windows;
		play.clipName = window;
		if (window == null) go.AddComponent<WindowView>().isDialog = isDialog;
		return go;
	}

	static UISlider Slider(string name, GameObject parent, float value, EventDelegate onChange)
	{
		UISlider slider = Make<UISlider>(name, parent);
		slider.value = value;
		slider.onChange.Add(onChange);
		return slider;
	}

	static UILabel Label(GameObject go) { return go.AddComponent<UILabel>(); }

	public static void Menu()
	{
		GameObject root = Make("Game");
		SingletonController singleton = root.AddComponent<SingletonController>();
		OptionModel options = Make<OptionModel>("OptionModel", root);
		OptionController optionController = options.gameObject.AddComponent<OptionController>();
		GameManager gameManager = Make<GameManager>("GameManager", root, "GameManager");
		WindowController windowController = Make<WindowController>("WindowController", root, "WindowController");
		WindowModel windowModel = Make<WindowModel>("WindowModel", root, "WindowModel");
		Make<DialogModel>("DialogModel", root, "DialogModel");
		Make<LoadController>("LoadController", root, "LoadController");
		Make<LevelModel>("LevelModel", root, "LevelModel");
		LevelController levelController = Make<LevelController>("LevelController", root, "LevelController");
		GamePanelView panel = Make<GamePanelView>("GamePanelView", root);
		Ad_Manager ads = Make<Ad_Manager>("Ad_Manager", root);
		GameObject prefabs = Make("Prefabs", root, active: false);
		GameObject blip = Make("Blip", prefabs);
		blip.AddComponent<UISprite>();

		GameObject windowsObject = Make("Windows", root);
		Animation windows = windowsObject.AddComponent<Animation>();
		GameObject windowSwitch = Switch(Button("WindowSwitch", root), windows, null);
		singleton.windowController = windowController;
		optionController.optionModel = options;
		optionController.gamePanelView = panel;

		GameObject menu = Make("Menu", windowsObject);
		Switch(Button("PlayButton", menu, On(levelController, "SetViewState")), windows, null);
		Switch(Button("OptionsButton", menu), windows, "Options");
		Button("RateButton", menu, On(gameManager, "Rate"));
		Button("QuitButton", menu, On(gameManager, "Quit"));
		GameObject levels = Make("Levels", menu);
		levels.AddComponent<UIGrid>();
		levelController.grid = levels;
		for (int id = 0; id < 20; id++)
		{
			LevelView level = Make<LevelView>("Level" + id, levels);
			level.LevelId = id;
			level.levelLocation = id < 10 ? 1 : 2;
			level.lockLevel = Make("Lock", level.gameObject);
			level.stars = Make("Stars", level.gameObject, active: false);
			UIToggle toggle = level.gameObject.AddComponent<UIToggle>();
			toggle.group = 1;
			toggle.value = id == 0;
			toggle.onChange.Add(On(level, "SetLoadLevel"));
		}
		Switch(Button("StartButton", menu), windows, "Loading");

		GameObject optionsWindow = Make("Options", windowsObject, active: false);
		Slider("Sensitivity", optionsWindow, 0.5f, On(options, "ChangeSensitivity"));
		Button("LeftHand", optionsWindow, On(options, "ChangeHand", "left hand"));
		Button("RightHand", optionsWindow, On(options, "ChangeHand", "right hand"));
		Switch(Button("SaveButton", optionsWindow, On(options, "SaveOptions")), windows, "Menu");

		Make<LoadView>("Loading", windowsObject).gameObject.SetActive(false);

		GameObject game = Make("Game", windowsObject, active: false);
		gameManager.leftZoom = Make("LeftZoom", game);
		gameManager.zoomValue = Slider("ZoomSlider", gameManager.leftZoom, 0, On(gameManager, "SetZoomValue")).gameObject;
		gameManager.switchBtn = Switch(Button("PauseButton", gameManager.leftZoom), windows, "Dialog");
		gameManager.leftZoom.AddComponent<DeviceInput>().switchBtn = gameManager.switchBtn;
		gameManager.rightZoom = Make("RightZoom", game, active: false);
		gameManager.zoomValueRight = Slider("ZoomSliderRight", gameManager.rightZoom, 0, On(gameManager, "SetZoomValue")).gameObject;
		gameManager.switchBtnRight = Switch(Button("PauseButtonRight", gameManager.rightZoom), windows, "Dialog");
		gameManager.rightZoom.AddComponent<DeviceInput>().switchBtn = gameManager.switchBtnRight;
		gameManager.leftInput = Make<InputView>("LeftInput", game).gameObject;
		gameManager.rightInput = Make<InputView>("RightInput", game).gameObject;
		gameManager.rightInput.SetActive(false);
		Button("ZoomButton", game, On(gameManager, "Zoom"));
		Button("ShootButton", game, On(gameManager, "Shoot"));
		gameManager.scope = Make("Scope", game, active: false);
		gameManager.healthBar = Make("HealthBar", game);
		Label(gameManager.healthBar);
		UIRadar radar = Make<UIRadar>("Radar", game);
		radar.blip = blip;
		radar.idleBlipColor = new Color(0, 1, 0);
		radar.suspectBlipColor = new Color(1, 1, 0);
		radar.seenBlipColor = new Color(1, 0, 0);
		radar.deadBlipColor = new Color(0.5f, 0.5f, 0.5f);
		gameManager.radar = radar.gameObject;
		gameManager.gamePanelView = panel.gameObject;

		GameObject dialog = Make("Dialog", windowsObject, active: false);
		DialogView dialogView = dialog.AddComponent<DialogView>();
		dialogView.header = Label(Make("Header", dialog));
		dialogView.message = Label(Make("Message", dialog));
		GameObject buttonOne = Switch(Button("ButtonOne", dialog, On(levelController, "SetMenuLevel")), windows, "Loading");
		dialogView.buttonOne = Label(buttonOne);
		GameObject buttonTwo = Switch(Button("ButtonTwo", dialog), windows, null, true);
		dialogView.buttonTwo = Label(buttonTwo);

		windowModel.animationLoading = windowModel.animationLevels = windowModel.animationGame = windows;
		windowModel.animationDialog = windowModel.animationMenu = windows;
		windowModel.stateNameLoading = "Loading";
		windowModel.stateNameLevels = "Levels";
		windowModel.stateNameGame = "Game";
		windowModel.stateNameDialog = "Dialog";
		windowModel.stateNameMenu = "Menu";
		windowModel.buttonMore = buttonTwo;
		windowController.switchBtn = windowSwitch;
		windowController.showAdBtn = buttonTwo;
		windowController.gameManager = gameManager;
		windowController.adManger = ads;

		Make<FlyCam>("MenuCamera", null, "MainCamera").gameObject.AddComponent<Camera>();
		GameObject path = Make("CameraPath");
		path.transform.position = new Vector3(0, 10, 0);
		path.AddComponent<WaypointCam>();
		foreach (Vector3 point in new[] { new Vector3(40, 10, 0), new Vector3(40, 10, 40), new Vector3(0, 10, 40) })
			Make("WayPoint", path).transform.position = point;
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		return box;
	}

	static GameObject Point(string name, Vector3 position, string tag = "Untagged")
	{
		GameObject go = Make(name, null, tag);
		go.transform.position = position;
		return go;
	}

	// Each level: the player at shootPoint_n facing +z, an enemy straight ahead with its head at the camera's
	// height (its hit boxes' objects sit at its feet, 1.5 below the point that a head-shot bullet flies to), and
	// one to the side that patrols between two points and has a cover point at 45 degrees.
	public static void Level(int firstId)
	{
		GameObject prefabs = Make("Prefabs", active: false);
		GameObject bullet = Make("Bullet", prefabs);
		bullet.AddComponent<BulletHandler>().layerToRay = 1 << EnemyLayer;
		GameObject enemyBullet = Make("EnemyBullet", prefabs);
		enemyBullet.AddComponent<EnemyBullet>();

		GameObject player = Make("Player", prefabs, "Player");
		player.AddComponent<PlayerView>();
		player.AddComponent<PlayerDamage>().Sounds = new[] { new AudioClip("hit") };
		player.AddComponent<FPSController>();
		player.AddComponent<GunHanddle>().bullet = bullet;
		Box(player, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
		Make("PlayerCamera", player, "MainCamera").AddComponent<Camera>().transform.localPosition = new Vector3(0, 1.6f, 0);

		GameObject enemy = Make("Enemy", prefabs);
		enemy.AddComponent<EnemyAI>().bullet = enemyBullet;
		GameObject body = Make("Body", enemy);
		body.layer = EnemyLayer;
		Box(body, new Vector3(0, 0.75f, 0), new Vector3(0.8f, 1.5f, 0.5f)).gameObject.AddComponent<USHit_Body>();
		GameObject head = Make("Head", enemy);
		head.layer = EnemyLayer;
		Box(head, new Vector3(0, 1.6f, 0), new Vector3(0.5f, 0.5f, 0.5f)).gameObject.AddComponent<USHit_Head>();

		LevelDataLoader loader = Make<LevelDataLoader>("DataLoader", null, "DataLoader");
		loader.player = player;
		loader.enemys.Add(enemy);
		GameObject bulletCamera = Make("BulletCamera");
		bulletCamera.AddComponent<Camera>().enabled = false;
		bulletCamera.AddComponent<CameraPresent>();

		for (int id = firstId; id < firstId + 10; id++)
		{
			Point("shootPoint_" + id, new Vector3(200, 0, -30));
			Point("Spawn", new Vector3(200, 0, 0), "level_" + id).AddComponent<EnemySpawn>();
			EnemySpawn side = Point("Spawn", new Vector3(215, 0, -15), "level_" + id).AddComponent<EnemySpawn>();
			side.patrolWayPoints = new[] { Point("Patrol", new Vector3(215, 0, -10)).transform, Point("Patrol", new Vector3(215, 0, -20)).transform };
			side.coverWayPoints = new[] { Point("Cover", new Vector3(210, 0, -20)).transform };
		}
	}
}
