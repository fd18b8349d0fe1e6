/*
 * Drives the player's scripts in the scene that World builds, using simulated touches on the
 * stick, trigger contacts sent straight to the player, and frames of 0.1 s. It then checks
 * position, animation, mission state, money and menus. Every test runs at least one frame before
 * its first touch or trigger. Each test gets its own freshly emptied scene from the World
 * constructor.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
	/// <summary>
	/// xUnit makes a new PlayerTests for each test, so this field gives every test its own World.
	/// </summary>
	readonly World world = new World();

	// A finger down in the stick's part of the screen, then pushed by (x, y) of the stick's radius.
	static void Stick(float x, float y)
	{
		Input.SetTouches(new Touch { position = new Vector2(100f, 100f), phase = TouchPhase.Began });
		World.Frames(1);
		// A Began frame at the centre (100, 100) comes before this Moved frame; the finger moves x
		// or y times 100 pixels, so a push of 1.5 puts it 150 pixels away.
		Input.SetTouches(new Touch { position = new Vector2(100f + x * 100f, 100f + y * 100f), phase = TouchPhase.Moved });
		World.Frames(1);
	}

	static GameObject SpawnedPackage()
	{
		// Instantiate names copies with a (Clone) suffix; the first of the four package templates
		// with a live copy wins, and null means none was spawned.
		for (int i = 1; i <= 4; i++)
			if (GameObject.Find("Package_" + i + "(Clone)") != null)
				return GameObject.Find("Package_" + i + "(Clone)");
		return null;
	}

	static ArrowIndicator Arrow { get { return GameObject.Find("Main Camera").GetComponent<ArrowIndicator>(); } }

	[Fact]
	public void StickRunsAtFourUnitsASecondAndWalksUnderHalfAtTwoAndAHalfTimesThePush()
	{
		World.Frames(1);
		// A push of 1.5 radii forward; the next ten frames of 0.1 s make one second, so 4 units of
		// z is 4 units a second.
		Stick(0f, 1.5f);
		Vector3 start = world.Player.transform.position;
		World.Frames(10);
		Assert.Equal(4f, world.Player.transform.position.z - start.z, 3);
		Assert.True(world.Playing("Run"));
		// The finger is lifted for a frame so the next Stick call starts a new touch with a Began
		// phase.
		Input.SetTouches();
		World.Frames(1);
		Stick(0f, 0.4f);
		start = world.Player.transform.position;
		World.Frames(10);
		// At 0.4 radii the expected one unit a second is 2.5 × 0.4.
		Assert.Equal(1f, world.Player.transform.position.z - start.z, 3);
		Assert.True(world.Playing("Walk"));
	}

	[Fact]
	public void SidewaysPushTurnsTheRigAndThePlayerToTheSameYaw()
	{
		World.Frames(1);
		Stick(-1f, 0f);
		// 340 is a yaw of −20 after the one Moved frame of a full leftward push, and rig and
		// player are expected to match.
		Assert.Equal(340f, world.Rig.transform.eulerAngles.y, 2);
		Assert.Equal(340f, world.Player.transform.eulerAngles.y, 2);
		// Turning alone must not move the player forward.
		Assert.Equal(0f, world.Player.transform.position.z, 3);
	}

	[Fact]
	public void PlayerStaysWithoutTheStickWhilePausedOrPicklocking()
	{
		World.Frames(2);
		Assert.True(world.Playing("Idle"));
		// A drag at x 900 is far from the stick at x 100, so the player should not move.
		Input.SetTouches(new Touch { position = new Vector2(900f, 100f), phase = TouchPhase.Began });
		World.Frames(1);
		Input.SetTouches(new Touch { position = new Vector2(900f, 300f), phase = TouchPhase.Moved });
		World.Frames(3);
		Assert.Equal(Vector3.zero, world.Player.transform.position);
		world.Saves.Pause = true;
		// With Pause set, a full forward push still leaves the player at the origin and idling.
		Stick(0f, 1f);
		Assert.Equal(Vector3.zero, world.Player.transform.position);
		Assert.True(world.Playing("Idle"));
		world.Saves.Pause = false;
		// Nothing clears the touches that Stick set, so these frames still carry the forward push
		// while Picklocking is on.
		world.Car.Picklocking = true;
		World.Frames(3);
		Assert.Equal(Vector3.zero, world.Player.transform.position);
	}

	[Fact]
	public void PackageMissionPaysTwoThousandFiveHundredAtTheDollarSign()
	{
		World.Frames(1);
		// Touching the first marker spawns a clone of a package template and points the arrow's
		// first target at it.
		world.Touch(world.Mission1);
		GameObject package = SpawnedPackage();
		Assert.False(world.Mission1.activeSelf);
		Assert.False(world.Mission2.activeSelf);
		Assert.Same(package.transform, Arrow.Dealer1);
		Assert.Equal("New mission! Go towards the package indicator to reach the package!", world.Info.text);
		Assert.True(world.Saves.Pause);
		// The info popup keeps the game paused until a tap closes it.
		World.Tap();
		Assert.False(world.InfoMenu.activeSelf);
		Assert.False(world.Saves.Pause);

		world.Touch(package);
		// A destroyed Unity object compares false, so this checks that the pickup removed the
		// package.
		Assert.False(package);
		Assert.True(world.Mission1.activeSelf);
		Assert.Same(world.Mission1.transform, Arrow.Dealer2);
		Assert.Equal("Good job! Now go towards the dollar sign to get paid!", world.Info.text);
		World.Tap();

		world.Touch(world.Mission1);
		Assert.Equal(2500, world.Saves.Money);
		// The balance is shown with a dot between each group of three digits.
		Assert.Equal("2.500", world.Money.text);
		Assert.Equal("Reward: 2.500", world.Reward.text);
		Assert.True(world.FinishMenu.activeSelf);
		// The buy sound is played exactly once on payment.
		Assert.Single(world.BuySource.played);
		Assert.Null(Arrow.Dealer1);
		Assert.Null(Arrow.Dealer2);
		Assert.True(world.Mission2.activeSelf);
		// One more frame is needed before the arrow, now with no targets, hides.
		World.Frames(1);
		Assert.False(world.Arrow.activeSelf);
	}

	[Fact]
	public void DollarSignPaysNothingBeforeThePackageAndSevenDigitsGetTwoDots()
	{
		// This is set before the first frame so the scene starts with this balance.
		PlayerPrefs.SetInt("Money", 1232067);
		World.Frames(1);
		world.Touch(world.Mission1);
		// The second touch comes before any package is picked up, so the balance must stay the
		// same and the mission stays taken.
		world.Touch(world.Mission1);
		Assert.Equal(1232067, world.Saves.Money);
		Assert.True(world.Car.MissionTaken);
		world.Touch(SpawnedPackage());
		world.Touch(world.Mission1);
		// 1,232,067 plus the 2,500 reward is 1,234,567, which needs two dot separators.
		Assert.Equal("1.234.567", world.Money.text);
	}

	[Fact]
	public void CarMissionPaysWhenTheMissionCarReachesItsPoint()
	{
		World.Frames(1);
		world.Touch(world.Mission2);
		GameObject missionCar = world.Car.MissionCar;
		// The test expects car 1, placed on one of the twenty spawn points that World lays out
		// along z.
		Assert.Equal(1, missionCar.GetComponent<CarUserControl>().CarID);
		Assert.Contains(world.Car.CarSpawnPoints, point => point.position == missionCar.transform.position);
		Assert.Equal("New mission! Go towards the car indicator to find the car!", world.Info.text);
		World.Tap();

		// The mission car is parked 3 units along x from the second marker, at (103, 0, 0), facing
		// yaw 90; one frame lets the car script notice that it is in range.
		missionCar.transform.position = world.Mission2.transform.position + new Vector3(3f, 0f, 0f);
		missionCar.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		World.Frames(1);
		Assert.True(world.Car.MissionCarInRange);
		Assert.True(world.Mission2.activeSelf);
		world.Touch(world.Mission2);
		Assert.Equal(750, world.Saves.Money);
		Assert.Equal("Reward: 750", world.Reward.text);
		// Payment moves the player's car onto the mission car's place and heading, and removes the
		// mission car.
		Assert.Equal(new Vector3(103f, 0f, 0f), world.Car.PlayerCar.transform.position);
		Assert.Equal(90f, world.Car.PlayerCar.transform.eulerAngles.y, 2);
		Assert.False(missionCar);
	}

	[Fact]
	public void CarMissionPaysNothingBeforeTheCarIsInRange()
	{
		World.Frames(1);
		// The mission car still stands at a spawn point, 30 or more units along z and 100 along x
		// from this marker.
		world.Touch(world.Mission2);
		World.Frames(1);
		world.Touch(world.Mission2);
		Assert.Equal(0, world.Saves.Money);
		Assert.True(world.Car.MissionTaken);
		Assert.False(world.Car.MissionFinishSet);
	}

	[Fact]
	public void GarageEntranceLoadsSceneOne()
	{
		World.Frames(1);
		// A throwaway trigger whose name alone marks it as the garage entrance.
		world.Touch(new GameObject("parking_spot_GarageEnter", typeof(BoxCollider)));
		Assert.Equal(1, PlayerPrefs.GetInt("LoadSceneNumber"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(world.Loading.activeSelf);
	}

	[Fact]
	public void CasinoEntranceShowsTheScreenPausesAndFreezesThePlayer()
	{
		World.Frames(1);
		GameObject entrance = new GameObject("parking_spot_CasinoEnter", typeof(BoxCollider));
		world.Touch(entrance);
		Assert.True(world.Car.NGUI_CasinoScreen.activeSelf);
		Assert.False(world.SpinButton.activeSelf);
		Assert.True(world.Saves.Pause);
		// The casino screen also freezes the player's Rigidbody on every axis.
		Assert.Equal(RigidbodyConstraints.FreezeAll, world.Player.rigidbody.constraints);
		// With two spins stored, touching the entrance again shows the spin button that was hidden
		// the first time.
		PlayerPrefs.SetInt("CasinoSpin", 2);
		world.Touch(entrance);
		Assert.True(world.SpinButton.activeSelf);
	}

	[Fact]
	public void EndOfGameStopsThePlayer()
	{
		World.Frames(1);
		// SendMessage reaches the player's OnEndGame by name; after it, a full forward push over
		// the following frames leaves the player at the origin.
		world.Player.SendMessage("OnEndGame");
		Stick(0f, 1f);
		World.Frames(5);
		Assert.Equal(Vector3.zero, world.Player.transform.position);
	}
}
