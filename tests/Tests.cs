using UnityEngine;
using Xunit;

// One class, so that xunit runs these one at a time: the engine stand-in's state is static.
public class Tests
{
	static void AssertNear (Vector3 expected, Vector3 actual)
	{
		// Three decimal places absorb float rounding in the quaternion math.
		Assert.Equal (expected.x, actual.x, 3);
		Assert.Equal (expected.y, actual.y, 3);
		Assert.Equal (expected.z, actual.z, 3);
	}

	[Fact]
	public void SpinTurnsAboutUpBySpeedTimesDeltaTime ()
	{
		var spin = new GameObject ("Spin").AddComponent<Spin> ();
		Time.deltaTime = 0.5f;
		spin.Update ();
		var degrees = 5 * MathF.PI / 180;
		// Turning forward (0, 0, 1) by 5 degrees about up gives (sin 5°, 0, cos 5°).
		AssertNear (new Vector3 (MathF.Sin (degrees), 0, MathF.Cos (degrees)), spin.transform.rotation * new Vector3 (0, 0, 1));
	}

	[Fact]
	public void RotateAroundObjectFacesTheTargetAndMovesThreeToItsRight ()
	{
		var orbiter = new GameObject ("Orbiter").AddComponent<RotateAroundObject> ();
		orbiter.transform.position = new Vector3 (10, 0, 0);
		orbiter.target = new GameObject ("Centre").transform;
		orbiter.Update ();
		// Facing -x, the object's right is +z.
		AssertNear (new Vector3 (10, 0, 3), orbiter.transform.position);
	}

	[Fact]
	public void PedalsHoldThePressUntilItIsReleased ()
	{
		var pedal = new PedaButton ();
		var racePedal = new PedaRaceButton ();
		pedal.OnPress (true);
		racePedal.OnPress (true);
		Assert.True (pedal.PedalPressed && racePedal.PedalRacePressed);
		pedal.OnPress (false);
		racePedal.OnPress (false);
		Assert.False (pedal.PedalPressed || racePedal.PedalRacePressed);
	}

	[Fact]
	public void NewWheelHasNoSkidmarkAndCountsEmitsFromNow ()
	{
		// Time.time is set before construction, and the wheel is expected to copy it into
		// lastEmitTime.
		Time.time = 7;
		var wheel = new AIWheel ();
		Assert.Equal (-1, wheel.lastSkidmark);
		Assert.Equal (7, wheel.lastEmitTime);
	}

	[Fact]
	public void CountdownLoadsTheChosenCarAndHoldsEveryCarUntilGo ()
	{
		Race.Build ();
		// FindGameObjectWithTag skips inactive objects, so these handles are taken before the race
		// can deactivate them.
		var sceneCamera = GameObject.FindGameObjectWithTag ("scamera");
		var twc = GameObject.FindGameObjectWithTag ("twc");
		var carCamera = (CarCamera)Race.mainCamera.GetComponent (typeof (CarCamera));
		Race.Send ("Start");
		Assert.NotNull (GameObject.Find ("PlayerCar1(Clone)"));
		Assert.False (Race.mainCamera.activeSelf || carCamera.enabled);
		var shown = new List<string> ();
		// Seven frames reach 1.75 s after Start, with the player clone and four AI cars still
		// disabled.
		for (var frame = 1; frame < 8; frame++) {
			Race.Frame (0.25f);
			if (Race.countdownSprite.enabled) shown.Add (Race.countdownSprite.spriteName);
		}
		Assert.Equal (new [] { "3", "2", "1", "4" }, shown);
		Assert.Equal (5, Race.Cars ().FindAll (car => !car.enabled).Count);
		// The eighth frame, two seconds after Start, enables all five cars and switches to the
		// main camera.
		Race.Frame (0.25f);
		Assert.Equal (5, Race.Cars ().FindAll (car => car.enabled).Count);
		Assert.False (Race.countdownSprite.enabled || sceneCamera.activeSelf || twc.activeSelf);
		Assert.True (Race.mainCamera.activeSelf && carCamera.enabled);
		Assert.Same (GameObject.Find ("CenterOfMass").transform, carCamera.target);

		Race.Build ("1");
		Race.Send ("Start");
		Assert.NotNull (GameObject.Find ("PlayerCar2(Clone)"));
	}

	[Fact]
	public void MiniMapDrawsBothIconsAtTheirScaledPlaces ()
	{
		Race.Build ();
		Race.Send ("Start");
		// GUI.Box writes its rect to the console, so the output of one frame's OnGUI is captured
		// and then the console is restored.
		var output = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (output);
		Race.Frame (0.25f);
		Console.SetOut (console);
		// Player at x 550, z 350: 550 * 166 / 1100 - 5 = 78 and 206 - 350 * 206 / 700 - 5 = 98.
		Assert.Contains ("Rect { x = 78, y = 98, width = 10, height = 10 }", output.ToString ());
		// aicar2 at x 1100, z 0: 166 - 5 = 161 and 206 - 0 - 5 = 201.
		Assert.Contains ("Rect { x = 161, y = 201, width = 10, height = 10 }", output.ToString ());
	}
}
