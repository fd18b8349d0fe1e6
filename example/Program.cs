// Plays the engine's part for the package mission: builds the objects that it needs, as a loaded
// scene would, then runs frames and delivers a touch, taps and triggers through the stand-in.
using System;
using UnityEngine;

/// <summary>
/// Main builds, before the first frame, every object that the scripts look up by name or read
/// through fields, because Start methods find objects by name and GameObject.Find skips inactive
/// ones. It then drives the frame loop in fixed steps of 1/30 second, feeding touches, taps and
/// trigger contacts in between frames. Show prints the player's position, its animation and the
/// three labels after each step, reading the static fields that Main fills.
/// </summary>
static class Program
{
	static GameObject player;
	static UILabel info, money, reward;

	static void Main()
	{
		// The same Save_score goes to the pause menu and to the player, so a pause set by one is
		// seen by the other.
		Save_score saves = new GameObject("Saves", typeof(Save_score)).GetComponent<Save_score>();
		MainCarScript car = new GameObject("Car", typeof(MainCarScript)).GetComponent<MainCarScript>();
		car.OnFoot = true;

		GameObject rig = new GameObject("Car Camera Rig1");
		GameObject pivot = new GameObject("Pivot");
		pivot.transform.parent = rig.transform;
		new GameObject("Pivot").transform.parent = pivot.transform;
		new GameObject("Single Joystick", typeof(Joystick));

		GameObject uiRoot = new GameObject("UI Root", typeof(PauseMenuScript), typeof(HUD_CameraScript), typeof(AudioSource));
		PauseMenuScript menus = uiRoot.GetComponent<PauseMenuScript>();
		menus.saves = saves;
		menus.MissionInfoMenu = new GameObject("MissionInfoMenu");
		info = new GameObject("InfoLabel", typeof(UILabel)).GetComponent<UILabel>();
		info.transform.parent = menus.MissionInfoMenu.transform;
		menus.MissionFinishMenu = new GameObject("MissionFinishMenu");
		HUD_CameraScript hud = uiRoot.GetComponent<HUD_CameraScript>();
		hud.BuySoundSource = uiRoot.GetComponent<AudioSource>();
		hud.BuySound = new AudioClip();
		money = new GameObject("MoneyLabel", typeof(UILabel)).GetComponent<UILabel>();
		reward = new GameObject("REWARD", typeof(UILabel)).GetComponent<UILabel>();
		// MainCarScript.Start fetches the ArrowIndicator from "Main Camera", and
		// ArrowIndicator.Update calls Arrow.SetActive every frame, so the arrow must be set here.
		new GameObject("Main Camera", typeof(Camera), typeof(ArrowIndicator)).GetComponent<ArrowIndicator>().Arrow = new GameObject("Arrow");

		GameObject mission1 = new GameObject("StartMission_1", typeof(BoxCollider));
		mission1.transform.position = new Vector3(0f, 0f, 20f);
		new GameObject("StartMission_2", typeof(BoxCollider)).transform.position = new Vector3(-40f, 0f, 0f);
		car.Packages = new GameObject[] { new GameObject("Package_1", typeof(BoxCollider)) };
		car.PackageSpawnPoints = new Transform[] { new GameObject("PackageSpawn_1").transform };
		car.PackageSpawnPoints[0].position = new Vector3(10f, 0f, 30f);

		player = new GameObject("Player", typeof(PlayerMovement), typeof(Rigidbody));
		PlayerMovement movement = player.GetComponent<PlayerMovement>();
		movement.saves = saves;
		movement.Character = new GameObject("Character", typeof(Animation));

		// The scene starts; then a finger on the stick, pushed fully forward for a second.
		EngineHost.RunFrame(1f / 30f);
		// At x = 150 the touch falls left of Screen.width / 3.5 (1280 / 3.5 ≈ 366), so Joystick
		// takes it as its finger.
		Input.SetTouches(new Touch { position = new Vector2(150f, 150f), phase = TouchPhase.Began });
		EngineHost.RunFrame(1f / 30f);
		// The offset from the start is (0, 100), which over Radius 100 gives JoystickNormals (0,
		// 1), full forward; 30 frames at 1/30 second make one second.
		Input.SetTouches(new Touch { position = new Vector2(150f, 250f), deltaPosition = new Vector2(0f, 100f), phase = TouchPhase.Moved });
		for (int i = 0; i < 30; i++)
			EngineHost.RunFrame(1f / 30f);
		Show("ran forward on foot");
		Input.SetTouches();
		EngineHost.RunFrame(1f / 30f);

		player.SendMessage("OnTriggerEnter", mission1.GetComponent<BoxCollider>());
		Show("touched StartMission_1");
		Tap();
		// Instantiate names the copy "Package_1(Clone)", so the package must already have been
		// spawned at (10, 0, 30); otherwise Find returns null and GetComponent throws.
		player.SendMessage("OnTriggerEnter", GameObject.Find("Package_1(Clone)").GetComponent<BoxCollider>());
		Show("touched the package");
		Tap();
		player.SendMessage("OnTriggerEnter", mission1.GetComponent<BoxCollider>());
		Show("touched the dollar sign");
		Tap();
	}

	static void Tap()
	{
		// Clicks the centre of the 1280 x 720 screen; the button is down for this frame only,
		// which is when PauseMenuScript's Update closes any open message.
		Input.Click(new Vector3(640f, 360f, 0f));
		EngineHost.RunFrame(1f / 30f);
	}

	static void Show(string step)
	{
		Animation animation = player.GetComponent<PlayerMovement>().Character.GetComponent<Animation>();
		string playing = animation.IsPlaying("Run") ? "Run" : animation.IsPlaying("Walk") ? "Walk" : animation.IsPlaying("Idle") ? "Idle" : "nothing";
		Console.WriteLine("{0}: player at {1} playing {2} | info \"{3}\" | money \"{4}\" | reward \"{5}\"",
			step, player.transform.position, playing, info.text, money.text, reward.text);
	}
}
