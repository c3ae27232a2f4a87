/*
 * Builds the content of the scenes and prefabs in code and registers it with Host. Start registers
 * MainScene, an empty MenuScene and Level1 to Level30, all of which share one layout builder. It
 * then registers the prefab builders and loads MainScene. Make, Shape, Button and Text stack
 * placeholder objects from a bare transform up to a renderer, a collider or a text mesh.
 * Interfaces sit at y 100 and popups at y 200, the heights of the two cameras that MainScene
 * places. The objects, field values and names are what the game's scripts find or read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AdmobAdLib;

/// <summary>
/// The engine's part: the plainest scenes and prefabs the game's scripts look up, with blank
/// placeholder art, registered with the engine stand-in. No game logic lives here.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Host.SceneIndex counts scenes in registration order. MainScene is 0 and MenuScene is 1, so
	/// LevelN gets loadedLevel N + 1 (Level1 is 2, Level30 is 31).
	/// </summary>
	public const int Levels = 30;

	/// <summary>Registers every scene and prefab, then loads the first scene (its Start waits for the first frame).</summary>
	public static void Start()
	{
		Host.RegisterScene("MainScene", MainScene);
		Host.RegisterScene("MenuScene", () => { });
		for (int i = 1; i <= Levels; i++) Host.RegisterScene("Level" + i, LevelScene);
		// Prefabs are registered before the load because LoadFirstScene already runs the Awake of
		// the scene's scripts.
		RegisterPrefabs();
		Host.LoadFirstScene("MainScene");
	}

	// ---- Building blocks ----

	static GameObject Make(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		// Passing false keeps the local values, so the position set next is relative to the
		// parent.
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Shape(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject go = Make(name, parent, x, y, z);
		go.AddComponent<MeshRenderer>();
		return go;
	}

	static GameObject Button(string name, Transform parent, float x, float y, float z = 0, float width = 1.5f, float height = 0.8f)
	{
		GameObject go = Shape(name, parent, x, y, z);
		// The collider gives the button its pointer area: width by height in local units, and 0.2
		// deep.
		go.layer = LayerMask.NameToLayer("Buttons");
		go.AddComponent<BoxCollider>().size = new Vector3(width, height, 0.2f);
		return go;
	}

	static TextMesh Text(string name, Transform parent, float x, float y, string text = "")
	{
		// A z of -0.1 puts the text just in front of the shape it labels, on the side of the
		// cameras, which sit at z -10.
		GameObject go = Make(name, parent, x, y, -0.1f);
		go.AddComponent<MeshRenderer>();
		TextMesh mesh = go.AddComponent<TextMesh>();
		mesh.characterSize = 0.2f;
		mesh.text = text;
		return mesh;
	}

	static Sprite Blank(string name, float width = 1, float height = 1)
	{
		// Blank sprites have only a name and a size, and the name is what the show command prints
		// in brackets.
		return new Sprite { name = name, size = new Vector2(width, height) };
	}

	static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	// An interface under the GUI camera: the loader moves it to y 100.
	static GameObject Interface<T>(string name) where T : Component
	{
		GameObject root = Make(name, null, 0, 100);
		root.AddComponent<T>();
		Animator animator = root.AddComponent<Animator>();
		animator.triggers["ReverseAnimation"] = "Done";
		animator.triggers["StartAnimation"] = "Idle";
		return root;
	}

	// A popup in front of the popup camera.
	static GameObject Popup<T>(string name) where T : Component
	{
		// A y of 200 matches the PopupCamera, which MainScene puts at that height.
		GameObject root = Make(name, null, 0, 200);
		root.AddComponent<T>();
		return root;
	}

	static void Prefab(string path, Func<GameObject> build) { Host.RegisterPrefab(path, build); }

	// ---- Scenes ----

	static void MainScene()
	{
		GameObject manager = new GameObject("GameManager");
		GameManager game = manager.AddComponent<GameManager>();
		// The chained assignment sets all five flags to true.
		game.showLogo = game.ads = game.showVideo = game.multilanguage = game.showTitleScreen = true;
		game.typeToLoad = LoadingType.Interface;
		// The enum member's name, TitleScreen, is also the name under which the TitleScreen
		// interface is registered in RegisterPrefabs.
		game.whatToLoad = GUIInterfaceNames.TitleScreen.ToString();
		AdvertisementManager ads = manager.AddComponent<AdvertisementManager>();
		ads.progressBackground = new Texture2D { name = "ProgressBackground" };
		ads.progressForground = new Texture2D { name = "ProgressForeground" };
		ads.NoInternetPicture = new Texture2D { name = "NoInternet" };
		ads.bgTexture = new Texture2D { name = "AdBackground" };
		ads.ButonClose = new Texture2D { name = "Close" };
		ads.buttonScale = 10;
		ads.showGuiButtons = false;
		foreach (string name in new[] { "GUICamera", "PopupCamera" })
		{
			// GUICamera goes to y 100 and PopupCamera to y 200, both at z -10, in line with the
			// interfaces and popups they face.
			GameObject camera = Make(name, null, 0, name == "GUICamera" ? 100 : 200, -10);
			camera.AddComponent<Camera>();
			camera.AddComponent<DontDestroyOnLoad>();
		}
	}

	static void LevelScene()
	{
		new GameObject("LevelManager").AddComponent<LevelManager>();
		// The level camera is 5 up and 10 back from StartPosition, which sits at the origin.
		GameObject camera = Make("Main Camera", null, 0, 5, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<InGameCameraManager>();
		Make("StartPosition", null, 0, 0);

		GameObject points = Make("DeliveryPoints", null, 0, 0);
		for (int i = 1; i <= 3; i++)
		{
			// The delivery points lie 1 up along the road at z 15, 30 and 45. Each has a 6 by 2 by
			// 8 trigger box, a sign and a parking spot 0.9 below the point.
			GameObject point = Make("DeliveryPoint" + i, points.transform, 0, 1, 15 * i);
			Box(point, 6, 2, 8, true);
			Shape("SignHolder", point.transform, 0, 2);
			GameObject spot = Make("ParkingSpot", point.transform, 0, -0.9f);
			spot.AddComponent<Animator>().defaultState = "ParkingSpotRotation";
			Shape("Base", spot.transform, 0, 0);
			Shape("Cylinder", spot.transform, 0, 0.5f);
		}

		// The road is centred at z 50 and is 200 long, so it spans z -50 to 150 and is 60 wide.
		// Its 1-high box centred at y -0.5 puts the driving surface at y 0.
		GameObject road = Shape("Road", null, 0, -0.5f, 50);
		road.layer = LayerMask.NameToLayer("Road");
		Box(road, 60, 1, 200);
		Box(Shape("Obstacle", null, 10, 0.5f, 30), 2, 1, 2);

		// The bot starts at x -10, beside the road's centre line. LineStart is 1.2 ahead of it
		// along z and LineDestination is 4 ahead.
		GameObject bot = Shape("Bot", null, -10, 0.5f, 0);
		Box(bot, 1, 1, 2);
		Make("LineStart", bot.transform, 0, 0, 1.2f);
		Make("LineDestination", bot.transform, 0, 0, 4);
		GameObject waypoints = Make("BotWayPoints", null, 0, 0);
		// Each pair is (x, z). The waypoints (-10,20), (-20,20), (-20,0) and (-10,0) make a
		// rectangle whose last corner is the bot's starting spot.
		float[][] corners = { new float[] { -10, 20 }, new float[] { -20, 20 }, new float[] { -20, 0 }, new float[] { -10, 0 } };
		for (int i = 0; i < corners.Length; i++) Make("WayPoint_" + i, waypoints.transform, corners[i][0], 0.5f, corners[i][1]);
		Bot botScript = bot.AddComponent<Bot>();
		botScript.waypointsHolder = waypoints.transform;
		// Children keep the order in which they were made, so child 0 is WayPoint_0 at (-10,20),
		// straight ahead of the bot.
		botScript.firstWaypoint = waypoints.transform.GetChild(0);
	}

	// ---- Prefabs ----

	static void RegisterPrefabs()
	{
		// Each builder runs once, on the first load of its path. Host keeps the objects built then
		// out of the scene and marks them as prefabs, so their scripts wake only in the copies
		// that Instantiate makes.
		Prefab("Interfaces/TitleScreen", () =>
		{
			GameObject root = Interface<TitleScreenController>("TitleScreen");
			// The suffix after the underscore keeps button names apart across interfaces, because
			// Program.Point clicks the first active object that bears the name.
			Button("PlayButton_TitleScreen", root.transform, 0, -2);
			Button("BackButton_TitleScreen", root.transform, -8, 4);
			Button("SettingsButton_TitleScreen", root.transform, 8, 4);
			Button("Star", root.transform, 8, -4);
			return root;
		});
		Prefab("Interfaces/Upgrades", () =>
		{
			GameObject root = Interface<UpgradesController>("Upgrades");
			Button("NextButton_Upgrades", root.transform, 8, -4);
			Button("BackButton_Upgrades", root.transform, -8, 4);
			Button("ArrowRightButton_Upgrades", root.transform, 6, 0);
			Button("ArrowLeftButton_Upgrades", root.transform, -6, 0);
			Button("Car0Button_Upgrades", root.transform, 0, -4);
			Text("CurrentCarText", root.transform, 0, 3);
			Text("Car0ButtonText", root.transform, 0, -4);
			Text("CashText", root.transform, 6, 4);
			// The three holders share one spot, one for each of the car prefabs Car0 to Car2.
			for (int i = 0; i < 3; i++) Shape("Car" + i + "Holder", root.transform, 0, 0);
			return root;
		});
		Prefab("Interfaces/LevelSelect", () =>
		{
			GameObject root = Interface<LevelSelectController>("LevelSelect");
			Animator animator = root.GetComponent<Animator>();
			animator.triggers["ChangeWorld"] = "WorldChangeAnimation";
			// ChangeWorld passes through two states, 0.3 each and 0.6 in all, before it returns to
			// Idle.
			animator.autoTransitions["WorldChangeAnimation"] = new KeyValuePair<string, float>("WorldChangeAnimation0", 0.3f);
			animator.autoTransitions["WorldChangeAnimation0"] = new KeyValuePair<string, float>("Idle", 0.3f);
			Button("BackButton_LevelSelect", root.transform, -8, 4);
			Button("NextButton_LevelSelect", root.transform, 8, -4);
			Button("ArrowLeftButton_LevelSelect", root.transform, -9, 0);
			Button("ArrowRightButton_LevelSelect", root.transform, 9, 0);
			for (int i = 0; i < 3; i++)
			{
				// The three world buttons sit at x -3, 0 and 3 along the top row.
				GameObject world = Button("Level" + i + "Button_LevelSelect", root.transform, -3 + 3 * i, 4);
				world.AddComponent<SpriteRenderer>();
				ObjectPossibleSprites sprites = world.AddComponent<ObjectPossibleSprites>();
				sprites.available = Blank("available");
				sprites.selected = Blank("selected");
				sprites.locked = Blank("locked");
			}
			for (int i = 0; i < 10; i++)
			{
				// Ten tiles in two rows of five, 3 apart. For example, Level0 is at (-6,1), Level4
				// at (6,1), Level5 at (-6,-2) and Level9 at (6,-2).
				GameObject tile = Button("Level" + i, root.transform, -6 + (i % 5) * 3, 1 - (i / 5) * 3);
				Shape("selected", tile.transform, 0, 0);
				GameObject done = Shape("done", tile.transform, 0, 0);
				for (int k = 1; k <= 3; k++) Shape("x" + k, done.transform, 0, -0.5f);
				Shape("unlocked", tile.transform, 0, 0);
				Shape("Locked", tile.transform, 0, 0);
				Text("LevelNumber", tile.transform, 0, 0);
			}
			return root;
		});
		Prefab("Interfaces/InGameInterface", () =>
		{
			GameObject root = Interface<InGameInterfaceController>("InGameInterface");
			Button("MenuButton_InGameInterface", root.transform, 8, 4.5f);
			Button("UpButton_InGameInterface", root.transform, 7, -2);
			Button("DownButton_InGameInterface", root.transform, 7, -4.5f);
			Button("LeftButton_InGameInterface", root.transform, -8, -4);
			Button("RightButton_InGameInterface", root.transform, -5, -4);
			Text("CurrentParkingText", root.transform, -8, 4.5f);
			Text("TipText", root.transform, 0, 4.5f);
			Text("CashText", root.transform, 4, 4.5f);
			Shape("cash", root.transform, 4, 5);
			return root;
		});
		Prefab("Interfaces/Shop", () =>
		{
			GameObject root = Interface<ShopController>("Shop");
			// A full-screen 20 by 11 button at z 1, behind the other buttons at z 0. The same name
			// appears in StoryPopup, so clicking it by name hits whichever active one was made
			// first.
			Button("CloseBG", root.transform, 0, 0, 1, 20, 11);
			Button("LikeButton", root.transform, -4, -2);
			Button("TweetButton", root.transform, 4, -2);
			return root;
		});
		Prefab("Interfaces/StoryPopup", () =>
		{
			GameObject root = Interface<StoryPopupController>("StoryPopup");
			Button("CloseBG", root.transform, 0, 0, 1, 20, 11);
			Text("StoryText", root.transform, 0, 2);
			return root;
		});

		// All yes/no popups use the exit popup's button names and text object, and differ only in
		// the text they show.
		Prefab("Popups/ExitConfirmationPopup", () => YesNoPopup<ExitConfirmationPopup>("ExitConfirmationPopup", "Do you want to quit?"));
		Prefab("Popups/BuyConfirmationPopup", () => YesNoPopup<BuyConfirmationPopup>("BuyConfirmationPopup", "Buy this car for"));
		Prefab("Popups/NotEnoughMoneyPopup", () => YesNoPopup<NotEnoughMoneyPopup>("NotEnoughMoneyPopup", "Not enough coins!\nGo to the shop?"));
		Prefab("Popups/SettingsPopup", () =>
		{
			GameObject root = Popup<SettingsPopup>("SettingsPopup");
			Button("SoundButton_SettingsPopup", root.transform, 0, 1);
			Button("MusicButton_SettingsPopup", root.transform, 0, -1);
			Button("CloseButton_SettingsPopup", root.transform, 6, 3);
			Text("SoundButtonText", root.transform, 2.5f, 1);
			Text("MusicButtonText", root.transform, 2.5f, -1);
			return root;
		});
		Prefab("Popups/InGameMenuPopup", () =>
		{
			GameObject root = Popup<InGameMenuPopup>("InGameMenuPopup");
			Button("ResumeButton_InGameMenuPopup", root.transform, 0, 2);
			Button("MenuButton_InGameMenuPopup", root.transform, 0, 0);
			Button("RestartButton_InGameMenuPopup", root.transform, 0, -2);
			return root;
		});
		// Both completed popups share one layout, and only LevelCompletedPopup gets the extra
		// LevelCompletedText.
		Prefab("Popups/LevelCompletedPopup", () => CompletedPopup<LevelCompletedPopup>("LevelCompletedPopup"));
		Prefab("Popups/GameCompletedPopup", () => CompletedPopup<GameCompletePopup>("GameCompletedPopup"));
		Prefab("Popups/LevelFailedPopup", () =>
		{
			GameObject root = Popup<LevelFailedPopup>("LevelFailedPopup");
			Button("MenuButton_LevelFailedPopup", root.transform, -3, -2);
			Button("RestartButton_LevelFailedPopup", root.transform, 3, -2);
			return root;
		});

		Prefab("Loading/LoadingPrefab", () =>
		{
			GameObject root = Make("LoadingPrefab", null, 0, 200);
			root.AddComponent<ScaleObject>();
			// It slides over scene loads, so it is kept across them.
			root.AddComponent<DontDestroyOnLoad>();
			// A 20.6 by 11.6 background placed at the popup height.
			Make("LoadingBackground", root.transform, 0, 0).AddComponent<SpriteRenderer>().sprite = Blank("Loading", 20.6f, 11.6f);
			return root;
		});
		Prefab("Loading/Preloader_GLEY", () =>
		{
			GameObject root = Make("Preloader_GLEY", null, 0, 200);
			root.AddComponent<SpriteRenderer>().sprite = Blank("Logo", 8, 4);
			return root;
		});
		Prefab("Objects/Arrow", () => Shape("Arrow", null, 0, 0));

		// The number after each car is its wheel count: the scooter has 2, the three-wheeler 3 and
		// the van 4.
		Prefab("Cars/Car0", () => Car<Scooter>("Car0", 2));
		Prefab("Cars/Car1", () => Car<ThreeWheeler>("Car1", 3));
		Prefab("Cars/Car2", () => Car<Van>("Car2", 4));
	}

	static GameObject YesNoPopup<T>(string name, string text) where T : Component
	{
		GameObject root = Popup<T>(name);
		Button("YesButton_ExitConfirmationPopup", root.transform, -3, -2);
		Button("NoButton_ExitConfirmationPopup", root.transform, 3, -2);
		Text("ExitText", root.transform, 0, 1, text);
		return root;
	}

	static GameObject CompletedPopup<T>(string name) where T : Component
	{
		GameObject root = Popup<T>(name);
		Button("NextLevelButton_LevelCompletedPopup", root.transform, 3, -4);
		Button("MenuButton_LevelCompletedPopup", root.transform, -3, -4);
		Text("TimeText", root.transform, 0, 0);
		Text("DamageText", root.transform, 0, -1);
		if (name == "LevelCompletedPopup") Text("LevelCompletedText", root.transform, 0, 3);
		GameObject stars = Make("StarHolder", root.transform, 0, 1.5f);
		for (int i = 1; i <= 3; i++) Shape("Stars" + i, stars.transform, 0, 0);
		return root;
	}

	// A car: the root holds CarProperties, its first child "Vehicle" the body, the vehicle script and the wheels.
	static GameObject Car<T>(string name, int wheelCount) where T : Motorcicle
	{
		GameObject root = Make(name, null, 0, 0);
		GameObject vehicle = Shape("Vehicle", root.transform, 0, 0.5f);
		vehicle.AddComponent<Rigidbody>();
		Box(vehicle, 1, 1, 2);
		// CarProperties sits on the root, while the camera target and watch point are children of
		// Vehicle, 6 behind and 4 ahead, so they follow the moving body.
		CarProperties properties = root.AddComponent<CarProperties>();
		properties.target = Make("CameraTarget", vehicle.transform, 0, 0, -6).transform;
		properties.watchPoint = Make("WatchPoint", vehicle.transform, 0, 0, 4).transform;
		properties.distance = 2;
		properties.height = 3;
		properties.damping = 5;
		T car = vehicle.AddComponent<T>();
		car.centerOfMass = Make("CenterOfMass", vehicle.transform, 0, -0.3f).transform;
		// Wheel 1 is always a front wheel: the front ones steer, the rear ones drive.
		List<Wheel> wheels = new List<Wheel>();
		for (int i = 0; i < wheelCount; i++)
		{
			// Odd indexes are front wheels and even ones rear. With four wheels, Wheel0 is rear
			// left (-0.4), Wheel1 front left, Wheel2 rear right and Wheel3 front right. With
			// three, only Wheel1 is at the front. With two, both wheels are at x 0.
			bool front = i % 2 == 1;
			float x = wheelCount == 2 ? 0 : (i < 2 ? -0.4f : 0.4f);
			GameObject wheel = Make("Wheel" + i, vehicle.transform, x, -0.2f, front ? 0.7f : -0.7f);
			WheelCollider collider = wheel.AddComponent<WheelCollider>();
			// The graphics object is a separate child of Vehicle at the wheel's spot, not a child
			// of the wheel. Rear wheels drive and are fixed, front ones are neither.
			wheels.Add(new Wheel { collider = collider, graphics = Shape("WheelGraphics" + i, vehicle.transform, x, -0.2f, front ? 0.7f : -0.7f).transform, hasTraction = !front, isFixed = !front });
		}
		car.wheels = wheels.ToArray();
		Scooter scooter = car as Scooter;
		if (scooter != null)
		{
			// Only a Scooter gets a handlebar and a back part, placed in front of and behind its
			// centre.
			scooter.handleBar = Shape("HandleBar", vehicle.transform, 0, 0.6f, 0.6f).transform;
			scooter.back = Shape("Back", vehicle.transform, 0, 0.3f, -0.6f).transform;
		}
		return root;
	}
}
