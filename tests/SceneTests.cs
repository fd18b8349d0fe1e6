/*
 * Checks scene scripts that work without the full World: the touch-orbit camera rig, the
 * smooth-follow camera, waypoint linking, random scenery and spinning props. The constructor
 * empties the static engine scene, and xUnit builds a new instance for every test, so each test
 * starts bare. Each test creates only the objects it needs and runs frames of 0.1 s unless it
 * passes another length.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class SceneTests
{
	public SceneTests()
	{
		EngineHost.Reset();
	}

	// A camera rig and the car it reads, which stays unstarted: the rig only reads OnFoot.
	static GameObject Rig(bool onFoot)
	{
		MainCarScript car = new GameObject("Car", typeof(MainCarScript)).GetComponent<MainCarScript>();
		car.OnFoot = onFoot;
		car.enabled = false;
		GameObject rig = new GameObject("Car Camera Rig1", typeof(TouchCameraOrbit));
		// One frame lets the rig start; the tests below expect a starting pitch of 20, or 10 in
		// CustomizeMenu.
		World.Frames(1);
		return rig;
	}

	static void Drag(float x, float y, float dx, float dy)
	{
		// A single Moved touch carrying its own delta, with no Began frame before it.
		Input.SetTouches(new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Moved });
		World.Frames(1);
	}

	[Fact]
	public void DragInTheMiddleOrbitsTheRigWithinItsPitchLimits()
	{
		GameObject rig = Rig(false);
		Assert.Equal(20f, rig.transform.eulerAngles.x, 2);
		// From the middle of the screen, a drag of (10, −10) turns the yaw to 4 and the pitch from
		// 20 to 24.
		Drag(640f, 360f, 10f, -10f);
		Assert.Equal(4f, rig.transform.eulerAngles.y, 2);
		Assert.Equal(24f, rig.transform.eulerAngles.x, 2);
		Drag(640f, 360f, 0f, -3f);
		Assert.Equal(27f, rig.transform.eulerAngles.x, 2);
		rig.transform.eulerAngles = new Vector3(86f, 4f, 0f);
		// 86 plus 3 would be 89, but 88 is expected as the upper pitch limit.
		Drag(640f, 360f, 0f, -3f);
		Assert.Equal(88f, rig.transform.eulerAngles.x, 2);
	}

	[Fact]
	public void DragsInTheMarginsOnFootOrUnderAPopupTurnNothing()
	{
		GameObject rig = Rig(false);
		// Four drags well away from (640, 360), one toward each side, fall in the margins and must
		// not turn the rig.
		Drag(100f, 360f, 4f, 0f);
		Drag(1200f, 360f, 4f, 0f);
		Drag(640f, 100f, 4f, 0f);
		Drag(640f, 700f, 4f, 0f);
		// PopOpen = 1 marks a popup as open; it is reset before the on-foot check so each case is
		// tested alone.
		PlayerPrefs.SetInt("PopOpen", 1);
		Drag(640f, 360f, 4f, 0f);
		PlayerPrefs.SetInt("PopOpen", 0);
		GameObject.Find("Car").GetComponent<MainCarScript>().OnFoot = true;
		Drag(640f, 360f, 4f, 0f);
		// All six drags together leave the yaw at 0.
		Assert.Equal(0f, rig.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void CustomizeMenuLeavesTheCornersToButtonsAndKeepsPitchWithin10And80()
	{
		// Set before the rig is built so that its start sees the customize scene and pitches to
		// 10.
		Application.loadedLevelName = "CustomizeMenu";
		GameObject rig = Rig(true);
		Assert.Equal(10f, rig.transform.eulerAngles.x, 2);
		Drag(100f, 100f, 4f, 0f);
		Drag(1200f, 100f, 4f, 0f);
		Assert.Equal(0f, rig.transform.eulerAngles.y, 2);
		// (640, 100), which turned nothing in the city scene, does turn the rig here; only the
		// corners are left to buttons.
		Drag(640f, 100f, 4f, 0f);
		Assert.Equal(4f, rig.transform.eulerAngles.y, 2);
		rig.transform.eulerAngles = new Vector3(85f, 4f, 0f);
		// No drag is needed: one frame pulls a pitch of 85 back to the limit of 80.
		World.Frames(1);
		Assert.Equal(80f, rig.transform.eulerAngles.x, 2);
	}

	[Fact]
	public void SmoothFollowEasesBehindItsTargetAndStaysWithoutOne()
	{
		GameObject target = new GameObject("Target");
		// The target sits at the origin facing yaw 90, so its back points along −x.
		target.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		SmoothFollowCS follow = new GameObject("Camera", typeof(SmoothFollowCS)).GetComponent<SmoothFollowCS>();
		follow.target = target.transform;
		World.Frames(1);
		// After one frame the camera has turned 27 of the 90 degrees and risen to height 1.
		Assert.Equal(27f, follow.transform.eulerAngles.y, 2);
		Assert.Equal(1f, follow.transform.position.y, 3);
		World.Frames(100);
		Vector3 behind = follow.transform.position;
		// After 100 frames it rests 10 units behind the target and 5 above it.
		Assert.Equal(-10f, behind.x, 2);
		Assert.Equal(5f, behind.y, 2);
		Assert.Equal(0f, behind.z, 2);
		// With the target destroyed, the camera must hold its place rather than fail.
		Object.Destroy(target);
		World.Frames(1);
		Assert.Equal(behind, follow.transform.position);
	}

	[Fact]
	public void WaypointTakesTheNextNumberWrapsAtTheEndAndFacesIt()
	{
		GameObject path = new GameObject("Path_12");
		string[] names = { "WP9", "WP10", "WP11" };
		Vector3[] positions = { new Vector3(0f, 0f, 0f), new Vector3(10f, 5f, 0f), new Vector3(10f, 0f, 10f) };
		Waypoint[] waypoints = new Waypoint[3];
		for (int i = 0; i < 3; i++)
		{
			waypoints[i] = new GameObject(names[i], typeof(Waypoint)).GetComponent<Waypoint>();
			waypoints[i].transform.parent = path.transform;
			waypoints[i].transform.position = positions[i];
		}
		// Called directly: WP9 takes ID 9 from its name and links to WP10, the next number under
		// the same parent.
		waypoints[0].GetWaypointSettings();
		Assert.Equal(9, waypoints[0].WaypointID);
		Assert.Same(waypoints[1].transform, waypoints[0].next);
		// WP10 is 5 up and 10 across, yet only yaw 90 is set, so the waypoint faces its next point
		// without pitch.
		Assert.Equal(new Vector3(0f, 90f, 0f), waypoints[0].transform.eulerAngles);
		waypoints[2].GetWaypointSettings();
		Assert.Same(waypoints[0].transform, waypoints[2].next);
		// There is no WP12, so WP11 wraps to WP9; from (10, 0, 10) toward the origin, the
		// direction (−10, 0, −10) is yaw −135, which reads as 225.
		Assert.Equal(225f, waypoints[2].transform.eulerAngles.y, 2);
	}

	[Fact]
	public void WaypointStartCopiesItsLevelSettings()
	{
		Waypoint waypoint = new GameObject("WP1", typeof(Waypoint)).GetComponent<Waypoint>();
		// The private UseInLevel field is read by reflection and changed in place; the change only
		// reaches the waypoint if LevelSettings is a reference type.
		Waypoint.LevelSettings settings = (Waypoint.LevelSettings)typeof(Waypoint).GetField("UseInLevel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(waypoint);
		settings.ObstacleAvoider = true;
		settings.avoider = new Vector3(1f, 2f, 3f);
		// One frame runs Start, which copies the settings into the public fields.
		World.Frames(1);
		Assert.True(waypoint.ObstacleAvoider);
		Assert.Equal(new Vector3(1f, 2f, 3f), waypoint.avoider);
	}

	[Fact]
	public void SceneryTakesATextureAndAYawAtRandom()
	{
		RandomCarTexture paint = new GameObject("ParkedCar", typeof(Renderer), typeof(RandomCarTexture)).GetComponent<RandomCarTexture>();
		// Each texture is assigned to a field and also kept in the array, so the chosen one can be
		// looked up.
		Texture2D[] textures = { paint.Tex1 = new Texture2D(), paint.Tex2 = new Texture2D(), paint.Tex3 = new Texture2D(), paint.Tex4 = new Texture2D(), paint.Tex5 = new Texture2D() };
		GameObject tree = new GameObject("Tree", typeof(RandomYRotation));
		tree.transform.eulerAngles = new Vector3(10f, 0f, 20f);
		GameObject[] cars = new GameObject[20];
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i] = new GameObject("ParkedCar", typeof(RandomYRotationCar));
			cars[i].transform.eulerAngles = new Vector3(0f, 30f, 0f);
		}
		World.Frames(1);
		Assert.Contains(paint.renderer.material.mainTexture, textures);
		Vector3 angles = tree.transform.eulerAngles;
		Assert.Equal(10f, angles.x, 2);
		Assert.Equal(20f, angles.z, 2);
		// The tree's yaw is random but a whole number of degrees, and its tilt is kept.
		Assert.Equal(System.Math.Round(angles.y), angles.y, 2);
		foreach (GameObject car in cars)
			Assert.True(System.Math.Abs(car.transform.eulerAngles.y - 30f) < 0.01f || System.Math.Abs(car.transform.eulerAngles.y - 210f) < 0.01f);
	}

	[Fact]
	public void PropsTurnAtTheirOwnRates()
	{
		GameObject platform = new GameObject("Platform", typeof(Rotate_platform));
		GameObject wheel = new GameObject("Wheel", typeof(RotatingScript));
		GameObject fan = new GameObject("Fan", typeof(RotatingScript2));
		GameObject sign = new GameObject("Sign", typeof(RotationArroundY));
		// Three frames of 0.5 s, 1.5 s in all.
		World.Frames(3, 0.5f);
		Assert.Equal(22.5f, platform.transform.eulerAngles.y, 2);
		Assert.Equal(6f, wheel.transform.eulerAngles.z, 2);
		// 357 is 3 degrees backward around z.
		Assert.Equal(357f, fan.transform.eulerAngles.z, 2);
		Assert.Equal(3f, sign.transform.eulerAngles.y, 2);
	}
}
