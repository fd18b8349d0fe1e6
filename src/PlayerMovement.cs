/*
 * Drives an on-foot player from a joystick and reacts to trigger zones for packages, missions, the
 * garage and the casino. Start finds the car's MainCarScript, the camera rig and the joystick by
 * scene name, so those objects must exist when it runs. Update turns the camera rig by the stick's
 * x and copies its yaw to the player, moves the CharacterController along forward by y, and picks
 * the Idle, Walk or Run clip. While saves.Pause is set it only keeps Idle playing. OnTriggerEnter
 * and FinishMission share mission state on MCS: a start trigger begins a mission when none is
 * taken and otherwise tries to finish the current one.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class PlayerMovement : MonoBehaviour {

	/// <summary>
	/// Its Pause flag gates Update and is set by mission starts, mission finishes and the casino
	/// trigger; AddMoney and Money hold the rewards.
	/// </summary>
	public Save_score saves;

	[HideInInspector]
	public Joystick moveJoystick;
	public GameObject Character;
	
	/// <summary>
	/// Units per second at full stick. Update sets it to 2.5 when the Walk clip starts and back to
	/// 4 when Run starts.
	/// </summary>
	private float MovementSpeed = 4f;
	
	private Transform thisTransform;
	private CharacterController character;
	private Vector3 velocity;
	
	[HideInInspector]
	public MainCarScript MCS;
	
	private GameObject Pivot1;
	private GameObject Pivot2;
	private GameObject CamRig;
	
	private void Start () {
		MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
		Pivot1 = GameObject.Find("Car Camera Rig1").transform.Find("Pivot").gameObject;
		Pivot2 = GameObject.Find("Car Camera Rig1").transform.Find("Pivot").Find("Pivot").gameObject;
		CamRig = GameObject.Find("Car Camera Rig1");

		moveJoystick = GameObject.Find("Single Joystick").GetComponent<Joystick>();
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();
	}
	
	private void OnEndGame () {
		enabled = false;
	}

	public void EnterGarage()
	{
		// The preference is written before OpenClose is called, so it is already stored when the
		// loading screen runs.
		PlayerPrefs.SetInt("LoadSceneNumber", 1);
		GameObject.Find("NGUI_LoadingUP").GetComponent<LoadingScreen>().OpenClose(2);
	}

	private void OnTriggerEnter(Collider other)
	{
		// Any of the four package clones counts as a pickup. It is destroyed and HasPackage is
		// set, which a type 1 finish needs before it pays.
		if(other.name == "Package_1(Clone)" || other.name == "Package_2(Clone)" || other.name == "Package_3(Clone)" || other.name == "Package_4(Clone)")
		{
			Destroy(other.gameObject);
			MCS.HasPackage = true;
			MCS.EnableMissionFinish();
			GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.SetActive(true);
			GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.transform.Find("InfoLabel").GetComponent<UILabel>().text = "Good job! Now go towards the dollar sign to get paid!";
			GameObject.Find("UI Root").GetComponent<PauseMenuScript>().enabled = true;
		}

		if(other.name == "StartMission_1")
		{
			// Either start trigger finishes whichever mission is current, so StartMission_2 can
			// hand in a type 1 mission.
			if(!MCS.MissionTaken)
			{
				// Progress flags are cleared before the new mission, so a leftover HasPackage or
				// MissionCarInRange cannot let it finish at once.
				MCS.MissionCarInRange = false;
				MCS.HasPackage = false;
				MCS.MissionTaken = true;
				MCS.CurrentMissionType = 1;
				MCS.MissionFinishSet = false;
				MCS.DisableAllMissions();
				MCS.SpawnPackage();
				GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.SetActive(true);
				GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.transform.Find("InfoLabel").GetComponent<UILabel>().text = "New mission! Go towards the package indicator to reach the package!";
				GameObject.Find("UI Root").GetComponent<PauseMenuScript>().enabled = true;
				saves.Pause = true;
			}
			else
			{
				FinishMission();
			}
		}

		if(other.name == "StartMission_2")
		{
			if(!MCS.MissionTaken)
			{
				MCS.MissionCarInRange = false;
				MCS.HasPackage = false;
				MCS.MissionTaken = true;
				MCS.CurrentMissionType = 2;
				MCS.MissionFinishSet = false;
				MCS.DisableAllMissions();
				MCS.SpawnDrivableCar(1, 1, 21, true);
				GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.SetActive(true);
				GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionInfoMenu.transform.Find("InfoLabel").GetComponent<UILabel>().text = "New mission! Go towards the car indicator to find the car!";
				GameObject.Find("UI Root").GetComponent<PauseMenuScript>().enabled = true;
				saves.Pause = true;
			}
			else
			{
				FinishMission();
			}
		}

		if(other.name == "parking_spot_GarageEnter")
		{
			EnterGarage();
		}

		if(other.name == "parking_spot_CasinoEnter")
		{
			GameObject.Find("Car").GetComponent<MainCarScript>().NGUI_CasinoScreen.SetActive(true);
			GameObject.Find("WheelOfFortune").GetComponent<WheelOfFortune>().CheckForSpin();
			saves.Pause = true;
			// Freezes all movement and rotation of the attached Rigidbody while the casino screen
			// is open.
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
	}

	/// <summary>
	/// Inserts dots for strings of 4 to 7 characters, for example 25000 becomes "25.000". For
	/// 1234567 the first insert gives "1.234567", and index 5 counts that dot, giving "1.234.567".
	/// Other lengths are returned unchanged.
	/// </summary>
	string TurnIntToString(int Number) // 1000 to 1.000;
	{   
		string NumberStringed = Number.ToString ();
		if (NumberStringed.Length == 4)
		{
			NumberStringed = NumberStringed.Insert (1, ".");
		}
		else if (NumberStringed.Length == 5)
		{
			NumberStringed = NumberStringed.Insert (2, ".");
		}
		else if (NumberStringed.Length == 6) 
		{
			NumberStringed = NumberStringed.Insert (3, ".");
		}
		else if (NumberStringed.Length == 7) 
		{
			NumberStringed = NumberStringed.Insert (1, ".");
			NumberStringed = NumberStringed.Insert (5, ".");
		}
		return NumberStringed;
	}

	void FinishMission()
	{
		// Unless DisableAds is 1, an ad loads on every finish attempt, even when the checks below
		// pay nothing.
		if(PlayerPrefs.GetInt("DisableAds") != 1)
		{
			Debug.Log("Finish mission Ad");
			AdsHandler.Instance.LoadAd();
		}

		if(MCS.CurrentMissionType == 1)
		{
			// Without the package nothing happens, and the mission stays taken.
			if(MCS.HasPackage)
			{
				MCS.HasPackage = false;
				MCS.MissionTaken = false;
				MCS.EnableAllMissions();
				GameObject.Find("Main Camera").GetComponent<ArrowIndicator>().Dealer1 = null;
				GameObject.Find("Main Camera").GetComponent<ArrowIndicator>().Dealer2 = null;
				GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionFinishMenu.SetActive(true);
				GameObject.Find("UI Root").GetComponent<PauseMenuScript>().enabled = true;
				saves.Pause = true;
					// The fixed 2500 matches the "2.500" text set on the REWARD label below.
					saves.AddMoney(2500);
					GameObject MoneyLabel = GameObject.Find("MoneyLabel");
					MoneyLabel.GetComponent<UILabel>().text = TurnIntToString(saves.Money);

				GameObject.Find("REWARD").GetComponent<UILabel>().text = "Reward: 2.500";

				GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().BuySoundSource.PlayOneShot(GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().BuySound);
			}
		}
		else if(MCS.CurrentMissionType == 2)
		{
			// Pays only while MissionCarInRange is set. The player car then takes the mission
			// car's position and rotation.
			if(MCS.MissionCarInRange)
			{
				MCS.PlayerCar.transform.position = MCS.MissionCar.transform.position;
				MCS.PlayerCar.transform.eulerAngles = MCS.MissionCar.transform.eulerAngles;
				MCS.MissionCarInRange = false;
				MCS.MissionTaken = false;
				MCS.EnableAllMissions();
				GameObject.Find("Main Camera").GetComponent<ArrowIndicator>().Dealer1 = null;
				GameObject.Find("Main Camera").GetComponent<ArrowIndicator>().Dealer2 = null;
				GameObject.Find("UI Root").GetComponent<PauseMenuScript>().MissionFinishMenu.SetActive(true);
				GameObject.Find("UI Root").GetComponent<PauseMenuScript>().enabled = true;
				saves.Pause = true;
				// The reward is 750 times the mission car's CarID, rounded up. For example, CarID
				// 3 gives 2250, shown as "2.250".
				saves.AddMoney( Mathf.CeilToInt(750 * MCS.MissionCar.GetComponent<CarUserControl>().CarID));
				GameObject MoneyLabel = GameObject.Find("MoneyLabel");
				MoneyLabel.GetComponent<UILabel>().text = TurnIntToString(saves.Money);

				GameObject.Find("REWARD").GetComponent<UILabel>().text = "Reward: " + TurnIntToString(Mathf.CeilToInt(750 * MCS.MissionCar.GetComponent<CarUserControl>().CarID));
				
				GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().BuySoundSource.PlayOneShot(GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().BuySound);
				// Destroyed last because the reward lines above still read its CarID.
				Destroy(MCS.MissionCar);
			}
		}
	}
	
	private void Update () {
		if(!saves.Pause)
		{
			// Only the stick's y becomes motion, along the player's local forward. The stick's x
			// is used for turning.
			Vector3 move = thisTransform.TransformDirection(new Vector3(0f, 0f, moveJoystick.JoystickNormals.y));
			// Gives a unit or zero vector, so speed comes only from the scaling below.
			move.Normalize();
			
			if(!MCS.Picklocking)
			{
				// Yaw changes by x * 200 degrees per second. For example, x = 0.5 turns the rig
				// 100 degrees per second.
				if(moveJoystick.JoystickNormals != Vector2.zero)
				{
					CamRig.transform.eulerAngles = new Vector3(CamRig.transform.eulerAngles.x, CamRig.transform.eulerAngles.y + (moveJoystick.JoystickNormals.x * 2 * Time.deltaTime * 100f), CamRig.transform.eulerAngles.z);
					transform.eulerAngles = new Vector3(transform.eulerAngles.x, CamRig.transform.eulerAngles.y, transform.eulerAngles.z);
				}

				Vector2 v = new Vector2(Mathf.Abs(moveJoystick.JoystickNormals.x), Mathf.Abs(moveJoystick.JoystickNormals.y));
				
				// Scales by the larger stick component, and both y signs scale the same. For
				// example, (0.8, 0.3) moves forward at 4 * 0.8 = 3.2, but y = 0 leaves a zero
				// vector.
				if(v.y > v.x)
				{
					if(moveJoystick.JoystickNormals.y > 0)
					{
						move *= MovementSpeed * v.y;
					}
					else
					{
						move *= MovementSpeed * v.y;
					}
				}
				else
				{
					move *= MovementSpeed * v.x;
				}
				
				// Gravity is added before the deltaTime scaling, so it acts as a constant downward
				// speed rather than a growing fall.
				move += Physics.gravity;
				move *= Time.deltaTime;
				character.Move(move);
				
				if(character.isGrounded)
				{
					velocity = Vector3.zero;
				}
				
				// A centered stick plays Idle. Within ±0.5 on both axes the clip is Walk, and
				// beyond that it is Run.
				if(moveJoystick.JoystickNormals.x == 0f && moveJoystick.JoystickNormals.y == 0f || moveJoystick.JoystickNormals.x < -2f && moveJoystick.JoystickNormals.y > 2f)
				{
					if(!Character.GetComponent<Animation>().IsPlaying("Idle"))
					{
						Character.GetComponent<Animation>().Play("Idle");
						Character.GetComponent<Animation>().wrapMode = WrapMode.Loop;
					}
				}
				else if(moveJoystick.JoystickNormals.x < 0.5f && moveJoystick.JoystickNormals.x > -0.5f && moveJoystick.JoystickNormals.y < 0.5f && moveJoystick.JoystickNormals.y > -0.5f)
				{
					if(!Character.GetComponent<Animation>().IsPlaying("Walk"))
					{
						// Speed only changes when the clip switches, so it keeps the last clip's
						// value.
						MovementSpeed = 2.5f;
						Character.GetComponent<Animation>().Play("Walk");
						Character.GetComponent<Animation>().wrapMode = WrapMode.Loop;
					}
				}
				else
				{
					if(!Character.GetComponent<Animation>().IsPlaying("Run"))
					{
						MovementSpeed = 4f;
						Character.GetComponent<Animation>().Play("Run");
						Character.GetComponent<Animation>().wrapMode = WrapMode.Loop;
					}
				}
			}
		}
		else
		{
			if(Character != null)
			{
				if(!Character.GetComponent<Animation>().IsPlaying("Idle"))
				{
					Character.GetComponent<Animation>().Play("Idle");
					Character.GetComponent<Animation>().wrapMode = WrapMode.Loop;
				}
			}
		}
	}
}
