using UnityEngine;

/// <summary>
/// Mission state: which mission is taken, the package and the mission car. The mission points and
/// the arrow are looked up by scene object name in Start, while the points are still shown.
/// </summary>
public class MainCarScript : MonoBehaviour {

	public bool HasPackage;
	public bool MissionCarInRange;
	public bool MissionTaken;
	public bool MissionFinishSet;
	public bool Picklocking;
	public bool OnFoot;
	public int CurrentMissionType;

	public GameObject NGUI_CasinoScreen;
	public GameObject PlayerCar;
	public GameObject MissionCar;
	public GameObject TempCar;

	public GameObject[] Packages;
	public Transform[] PackageSpawnPoints;
	public GameObject DrivableCar;
	// Spawn points are numbered from 1, so CarSpawnPoints[0] is spawn point 1.
	public Transform[] CarSpawnPoints;
	// How near its mission point the mission car must be to finish the mission there.
	public float MissionCarRange = 10f;

	private GameObject StartMission_1;
	private GameObject StartMission_2;
	private ArrowIndicator Arrow;

	private void Start () {
		StartMission_1 = GameObject.Find("StartMission_1");
		StartMission_2 = GameObject.Find("StartMission_2");
		Arrow = GameObject.Find("Main Camera").GetComponent<ArrowIndicator>();
	}

	private void Update () {
		if(MissionTaken && CurrentMissionType == 2 && !MissionFinishSet && MissionCar)
		{
			if(Vector3.Distance(MissionCar.transform.position, StartMission_2.transform.position) < MissionCarRange)
			{
				MissionCarInRange = true;
				EnableMissionFinish();
			}
		}
	}

	public void DisableAllMissions()
	{
		StartMission_1.SetActive(false);
		StartMission_2.SetActive(false);
	}

	public void EnableAllMissions()
	{
		StartMission_1.SetActive(true);
		StartMission_2.SetActive(true);
	}

	/// <summary>
	/// The current mission's start point comes back as the dollar sign to finish at.
	/// </summary>
	public void EnableMissionFinish()
	{
		MissionFinishSet = true;
		GameObject Finish = CurrentMissionType == 1 ? StartMission_1 : StartMission_2;
		Finish.SetActive(true);
		Arrow.Dealer2 = Finish.transform;
	}

	public void SpawnPackage()
	{
		Transform Spawn = PackageSpawnPoints[Random.Range(0, PackageSpawnPoints.Length)];
		GameObject Package = (GameObject)Instantiate(Packages[Random.Range(0, Packages.Length)], Spawn.position, Spawn.rotation);
		Arrow.Dealer1 = Package.transform;
	}

	public void SpawnDrivableCar(int CarID, int FromSpawnPoint, int ToSpawnPoint, bool IsMissionCar)
	{
		Transform Spawn = CarSpawnPoints[Random.Range(FromSpawnPoint, ToSpawnPoint) - 1];
		GameObject Car = (GameObject)Instantiate(DrivableCar, Spawn.position, Spawn.rotation);
		Car.GetComponent<CarUserControl>().CarID = CarID;
		if(IsMissionCar)
		{
			MissionCar = Car;
			Arrow.Dealer1 = Car.transform;
		}
	}
}
