/*
 * Public fields keep handles on the objects that tests drive or check, and the constructor wires
 * the scripts' public fields to those same objects, so a test can read or change them without a
 * lookup. Layout is fixed: the player at the origin, the first mission marker 20 units along z and
 * the second 100 along x. The twenty car spawn points run along z from 30, and the UI camera
 * stands 500 up. Frames, Tap, Touch and Playing are how tests advance time, click, enter triggers
 * and read animations.
 */
using UnityEngine;

// The engine's scene is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Builds the city scene that the player's and the UI's scripts look up by name, with their fields
// set, as a loaded scene would, after emptying the engine stand-in.
class World
{
	public readonly Save_score Saves;
	public readonly MainCarScript Car;
	public readonly GameObject Player, Rig, Mission1, Mission2, InfoMenu, FinishMenu, Arrow, SpinButton, Loading, ShopPanel, UICamera;
	public readonly UILabel Info, Money, Reward;
	/// <summary>
	/// In shop order: three counts, the ads label and four balance labels, matching Item1Ammount to
	/// Item8Ammount.
	/// </summary>
	public readonly UILabel[] Items = new UILabel[8];
	public readonly AudioSource BuySource;
	public readonly ShopScript Shop;
	public readonly TutorialScript Tutorial;

	public World()
	{
		// Must come first: every object made below joins the engine's static scene, which holds
		// the previous test's objects until it is reset.
		EngineHost.Reset();
		Saves = new GameObject("Saves", typeof(Save_score)).GetComponent<Save_score>();
		Saves.MoreGamesURL = "http://localhost/more-games";
		Car = new GameObject("Car", typeof(MainCarScript), typeof(Rigidbody)).GetComponent<MainCarScript>();
		// The player's car and the temporary car are one object, whose Rigidbody the shop tests
		// read and set.
		Car.PlayerCar = Car.TempCar = Car.gameObject;
		Car.DrivableCar = new GameObject("DrivableCar", typeof(CarUserControl), typeof(Rigidbody));
		// Twenty points at z = 30 to 49, one unit apart.
		Car.CarSpawnPoints = new Transform[20];
		for (int i = 0; i < 20; i++)
		{
			Car.CarSpawnPoints[i] = new GameObject("CarSpawn_" + (i + 1)).transform;
			Car.CarSpawnPoints[i].position = new Vector3(0f, 0f, 30f + i);
		}
		Car.Packages = new GameObject[4];
		for (int i = 0; i < 4; i++)
			Car.Packages[i] = new GameObject("Package_" + (i + 1), typeof(BoxCollider));
		Car.PackageSpawnPoints = new Transform[] { new GameObject("PackageSpawn").transform };
		Car.PackageSpawnPoints[0].position = new Vector3(10f, 0f, 30f);
		Car.NGUI_CasinoScreen = new GameObject("NGUI_CasinoScreen");
		// Hidden until the casino entrance is touched.
		Car.NGUI_CasinoScreen.SetActive(false);
		GameObject wheel = Child(Car.NGUI_CasinoScreen, "WheelOfFortune", typeof(WheelOfFortune));
		wheel.GetComponent<WheelOfFortune>().SpinButton = SpinButton = Child(wheel, "SpinButton");

		Rig = new GameObject("Car Camera Rig1");
		Child(Child(Rig, "Pivot"), "Pivot");
		new GameObject("Single Joystick", typeof(Joystick));

		// One object carries the pause menu, the HUD and the HUD's buy-sound source, whose plays
		// the package test counts.
		GameObject ui = new GameObject("UI Root", typeof(PauseMenuScript), typeof(HUD_CameraScript), typeof(AudioSource));
		PauseMenuScript menus = ui.GetComponent<PauseMenuScript>();
		menus.saves = Saves;
		menus.MissionInfoMenu = InfoMenu = new GameObject("MissionInfoMenu");
		Info = Child(InfoMenu, "InfoLabel", typeof(UILabel)).GetComponent<UILabel>();
		menus.MissionFinishMenu = FinishMenu = new GameObject("MissionFinishMenu");
		HUD_CameraScript hud = ui.GetComponent<HUD_CameraScript>();
		hud.saves = Saves;
		hud.BuySoundSource = BuySource = ui.GetComponent<AudioSource>();
		hud.BuySound = new AudioClip();
		Money = new GameObject("MoneyLabel", typeof(UILabel)).GetComponent<UILabel>();
		Reward = new GameObject("REWARD", typeof(UILabel)).GetComponent<UILabel>();
		GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(ArrowIndicator));
		camera.GetComponent<ArrowIndicator>().Arrow = Arrow = new GameObject("Arrow");
		UICamera = new GameObject("UICamera", typeof(Camera));
		// 500 units up, away from the other colliders near y = 0, so the buttons Click places
		// beside it are the only colliders near it.
		UICamera.transform.position = new Vector3(0f, 500f, 0f);
		new GameObject("EEbg", typeof(UISprite));
		GameObject loading = new GameObject("NGUI_LoadingUP", typeof(LoadingScreen));
		loading.GetComponent<LoadingScreen>().LoadingPanel = Loading = Child(loading, "LoadingPanel");
		// Hidden until a scene load shows it.
		Loading.SetActive(false);

		Mission1 = new GameObject("StartMission_1", typeof(BoxCollider));
		// 20 units along z from the player; the second marker is 100 along x, so the car test's
		// (103, 0, 0) is 3 from it.
		Mission1.transform.position = new Vector3(0f, 0f, 20f);
		Mission2 = new GameObject("StartMission_2", typeof(BoxCollider));
		Mission2.transform.position = new Vector3(100f, 0f, 0f);

		Shop = new GameObject("Shop", typeof(ShopScript)).GetComponent<ShopScript>();
		Shop.saves = Saves;
		Shop.NGUI_Shop = ShopPanel = new GameObject("NGUI_Shop");
		for (int i = 0; i < 8; i++)
			Items[i] = Child(ShopPanel, "Item" + (i + 1), typeof(UILabel)).GetComponent<UILabel>();
		Shop.Item1Ammount = Items[0].gameObject;
		Shop.Item2Ammount = Items[1].gameObject;
		Shop.Item3Ammount = Items[2].gameObject;
		Shop.Item4Ammount = Items[3].gameObject;
		Shop.Item5Ammount = Items[4].gameObject;
		Shop.Item6Ammount = Items[5].gameObject;
		Shop.Item7Ammount = Items[6].gameObject;
		Shop.Item8Ammount = Items[7].gameObject;
		Shop.ClickSound = new AudioClip();
		Shop.BuySound = new AudioClip();
		hud.Shop = Shop;

		Tutorial = new GameObject("TutorialRoot", typeof(TutorialScript)).GetComponent<TutorialScript>();
		Tutorial.saves = Saves;
		Tutorial.Tutorial = new GameObject("Tutorial");
		// The tutorial root starts hidden, with its five screens as children.
		Tutorial.Tutorial.SetActive(false);
		Tutorial.Screen_1 = Child(Tutorial.Tutorial, "Screen_1");
		Tutorial.Screen_2 = Child(Tutorial.Tutorial, "Screen_2");
		Tutorial.Screen_3 = Child(Tutorial.Tutorial, "Screen_3");
		Tutorial.Screen_4 = Child(Tutorial.Tutorial, "Screen_4");
		Tutorial.Screen_5 = Child(Tutorial.Tutorial, "Screen_5");
		// Camera placements the tutorial camera is expected to take on screens 1 and 2.
		Tutorial.Screen_1_Pos = new Vector3(1f, 2f, 3f);
		Tutorial.Screen_2_Pos = new Vector3(4f, 5f, 6f);
		Tutorial.Screen_2_Rot = new Vector3(30f, 45f, 0f);

		// Made last and left at the origin, where the movement tests expect it to start or stay.
		Player = new GameObject("Player", typeof(PlayerMovement), typeof(Rigidbody));
		Player.GetComponent<PlayerMovement>().saves = Saves;
		// The Animation on this child is what Playing reads.
		Player.GetComponent<PlayerMovement>().Character = new GameObject("Character", typeof(Animation));
	}

	/// <summary>
	/// Makes an object with the given components and puts it under the parent when one is given.
	/// </summary>
	static GameObject Child(GameObject parent, string name, params System.Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// The default of 0.1 s makes ten frames one second, which the speed tests rely on.
	/// </summary>
	public static void Frames(int count, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++)
			EngineHost.RunFrame(deltaTime);
	}

	public void Touch(GameObject trigger)
	{
		// Delivers the trigger's Collider straight to the player's OnTriggerEnter handlers, as if
		// the player had walked in, with no movement or overlap test.
		Player.SendMessage("OnTriggerEnter", trigger.GetComponent<Collider>());
	}

	public static void Tap()
	{
		// The middle of the screen, the same point UiTests clicks buttons at; one frame of 0.1 s
		// runs after it.
		Input.Click(new Vector3(640f, 360f, 0f));
		EngineHost.RunFrame(0.1f);
	}

	public bool Playing(string animation)
	{
		// True when the player's Character is playing the named clip.
		return Player.GetComponent<PlayerMovement>().Character.GetComponent<Animation>().IsPlaying(animation);
	}
}
